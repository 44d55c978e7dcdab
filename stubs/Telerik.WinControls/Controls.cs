// Stand-in for the editing controls of Telerik UI for WinForms (not served by any registry): RadButton with its
// element tree, RadTextBox, RadDropDownList, RadDateTimePicker and RadPanel, drawn with plain WinForms controls.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls
{
    /// <summary>An element of a control's element tree.</summary>
    public class RadElement
    {
        private readonly List<RadElement> children = new List<RadElement>();

        protected void AddChild(RadElement child)
        {
            children.Add(child);
        }

        public RadElement GetChildAt(int index)
        {
            return children[index];
        }
    }
}

namespace Telerik.WinControls.Primitives
{
    /// <summary>The fill of an element: BackColor paints the owning control; the gradient colours are kept.</summary>
    public class FillPrimitive : RadElement
    {
        private readonly Control owner;

        public FillPrimitive(Control owner)
        {
            this.owner = owner;
        }

        public Color BackColor
        {
            get { return owner.BackColor; }
            set { owner.BackColor = value; }
        }

        public Color BackColor2 { get; set; }

        public Color BackColor4 { get; set; }
    }
}

namespace Telerik.WinControls.UI
{
    /// <summary>The element of a button: its text and, as child 0, its fill.</summary>
    public class RadButtonElement : RadElement
    {
        private readonly Control owner;

        public RadButtonElement(Control owner)
        {
            this.owner = owner;
            AddChild(new FillPrimitive(owner));
        }

        public string Text
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class RadButton : Button, ISupportInitialize
    {
        private readonly RadElement root;

        public RadButton()
        {
            root = new RadButtonElement(this);
        }

        /// <summary>Child 0 is the button element.</summary>
        public RadElement GetChildAt(int index)
        {
            if (index != 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return root;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A text box that shows NullText in grey while it is empty and not focused.</summary>
    public class RadTextBox : Panel, ISupportInitialize
    {
        private readonly TextBox textBox = new TextBox();
        private readonly Label nullLabel = new Label();

        public RadTextBox()
        {
            Size = new Size(100, 20);
            textBox.Dock = DockStyle.Fill;
            textBox.TextChanged += (s, e) => { ShowNullText(); OnTextChanged(e); };
            textBox.GotFocus += (s, e) => ShowNullText();
            textBox.LostFocus += (s, e) => ShowNullText();
            nullLabel.ForeColor = SystemColors.GrayText;
            nullLabel.Location = new Point(3, 3);
            nullLabel.AutoSize = true;
            nullLabel.Click += (s, e) => textBox.Focus();
            Controls.Add(nullLabel);
            Controls.Add(textBox);
            nullLabel.BringToFront();
        }

        public override string Text
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public string NullText
        {
            get { return nullLabel.Text; }
            set
            {
                nullLabel.Text = value;
                ShowNullText();
            }
        }

        private void ShowNullText()
        {
            nullLabel.Visible = textBox.Text.Length == 0 && !textBox.Focused && !string.IsNullOrEmpty(nullLabel.Text);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>An item of a drop-down list: the Text shown and the Value behind it.</summary>
    public class RadListDataItem
    {
        public RadListDataItem(string text, object value)
        {
            Text = text;
            Value = value;
        }

        public string Text { get; private set; }

        public object Value { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>A list to choose one RadListDataItem from.</summary>
    public class RadDropDownList : ComboBox
    {
        public RadDropDownList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        public new RadListDataItem SelectedItem
        {
            get { return base.SelectedItem as RadListDataItem; }
        }
    }

    public class RadDateTimePicker : DateTimePicker
    {
    }

    public class RadPanel : Panel, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
