// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Highlighting (not served by any registry): the
// highlighting definitions looked up by name. The stand-in editor shows plain text, so a
// definition carries its name only.
using System.Collections.Generic;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public class HighlightingManager
    {
        sealed class Definition : IHighlightingDefinition
        {
            public Definition(string name) { Name = name; }
            public string Name { get; private set; }
        }

        static readonly HighlightingManager instance = new HighlightingManager();

        public static HighlightingManager Instance { get { return instance; } }

        readonly Dictionary<string, IHighlightingDefinition> byName = new Dictionary<string, IHighlightingDefinition>();

        HighlightingManager()
        {
            // 与 AvalonEdit 内置的定义同名
            foreach (var name in new[] { "XmlDoc", "C#", "JavaScript", "HTML", "CSS", "Java", "PowerShell", "PHP", "VB", "XML", "MarkDown", "TSQL" })
            {
                byName[name] = new Definition(name);
            }
        }

        /// <summary>按名称取定义, 未知名称返回 null</summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            IHighlightingDefinition definition;
            if (name != null && byName.TryGetValue(name, out definition))
            {
                return definition;
            }
            return null;
        }
    }
}
