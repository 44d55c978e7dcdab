// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Document.TextDocument (not served by any
// registry): the text a TextEditor shows and edits, with a change notice.
using System;
using System.ComponentModel;

namespace ICSharpCode.AvalonEdit.Document
{
    public sealed class TextDocument : INotifyPropertyChanged
    {
        string text;

        public TextDocument() : this(string.Empty) { }

        public TextDocument(string initialText)
        {
            text = initialText ?? string.Empty;
        }

        public string Text
        {
            get { return text; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                if (text == value) return;
                text = value;
                TextChanged?.Invoke(this, EventArgs.Empty);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Text"));
            }
        }

        public event EventHandler TextChanged;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
