// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Document.TextDocument (not served by any
// registry): the text a TextEditor shows and edits, with a change notice.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    public sealed class TextDocument
    {
        string text = string.Empty;

        public string Text
        {
            get { return text; }
            set
            {
                if (value == null) throw new ArgumentNullException("value");
                if (text == value) return;
                text = value;
                TextChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler TextChanged;
    }
}
