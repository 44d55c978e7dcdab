/*
 * Dialog that shows text in an AvalonEdit document, with optional syntax highlighting, line
 * numbers and editing. Its dependency properties are bound from its own XAML, because the window
 * makes itself its DataContext. Callers set Text, TextLanguage, ShowLineNumbers and IsEditable,
 * then read Text or DialogResult after the copy, close or OK buttons.
 */
using System;
using System.Windows;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;

namespace TMS.Client.Views.WIN
{
	public partial class TextWindow : Window
	{
        /// <summary>
        /// Holds the document that the editor shows; Text reads and writes through it, so it has to
        /// stay non-null.
        /// </summary>
        public static readonly DependencyProperty TextDocumentProperty = DependencyProperty.Register("TextDocument", typeof(TextDocument), typeof(TextWindow));
        /// <summary>
        /// Private and set only through TextLanguage, which turns a language name into a
        /// highlighting definition.
        /// </summary>
        static readonly DependencyProperty SyntaxHighlightingProperty = DependencyProperty.Register("SyntaxHighlighting", typeof(IHighlightingDefinition), typeof(TextWindow));
        public static readonly DependencyProperty ShowLineNumbersProperty = DependencyProperty.Register("ShowLineNumbers", typeof(bool), typeof(TextWindow), new PropertyMetadata(false));
        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(TextWindow), new PropertyMetadata(false));
        /// <summary>
        /// A visibility string for the XAML, starting as "Collapsed" to match IsEditable's default
        /// of false.
        /// </summary>
        static readonly DependencyProperty IsEditableVisibleProperty = DependencyProperty.Register("IsEditableVisible", typeof(string), typeof(TextWindow), new PropertyMetadata("Collapsed"));

        public TextWindow()
        {
            InitializeComponent();

            // Bindings in the XAML then resolve against this window's own properties.
            this.DataContext = this;

            // Created here so that Text can be read or set right after construction.
            TextDocument = new TextDocument();
        }

        public TextDocument TextDocument
        {
            get { return (TextDocument)GetValue(TextDocumentProperty); }
            set { SetValue(TextDocumentProperty, value); }
        }

        IHighlightingDefinition SyntaxHighlighting
        {
            get { return (IHighlightingDefinition)GetValue(SyntaxHighlightingProperty); }
            set { SetValue(SyntaxHighlightingProperty, value); }
        }

        public string TextLanguage
        {
            // Returns the name of the current definition, or null when no highlighting is set.
            get { return SyntaxHighlighting == null ? null : SyntaxHighlighting.Name; }
            // The name is looked up in AvalonEdit's global highlighting registry.
            set { SyntaxHighlighting = HighlightingManager.Instance.GetDefinition(value); }
        }

        public bool ShowLineNumbers
        {
            get { return (bool)GetValue(ShowLineNumbersProperty); }
            set { SetValue(ShowLineNumbersProperty, value); }
        }

        public string Text
        {
            get { return TextDocument.Text; }
            // A null value is stored as an empty string, so the getter never returns null.
            set { TextDocument.Text = value ?? ""; }
        }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set
            {
                // The visibility string is updated only in this setter; a value set on
                // IsEditableProperty by other means leaves IsEditableVisible as it was.
                if (value)
                    SetValue(IsEditableVisibleProperty, "Visible");
                else
                    SetValue(IsEditableVisibleProperty, "Collapsed");

                SetValue(IsEditableProperty, value);
            }
        }

        string IsEditableVisible
        {
            get { return (string)GetValue(IsEditableVisibleProperty); }
            set { SetValue(IsEditableVisibleProperty, value); }
        }

        #region Events

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Any clipboard exception is caught and dropped, so a failed copy gives no message
                // and the window stays open.
                Clipboard.SetText(TextDocument.Text);
            }
            catch (Exception)
            {
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult is valid only for a window opened with ShowDialog, which then
            // returns this value.
            this.DialogResult = false;
            this.Close();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
        #endregion
    }
}
