/*
 * Pairs a value string with a text string, kept in the itemValue and itemText fields.
 */
namespace TMS.Core.Model
{
    public class keyAndValueModel
    {
        private string itemValue;

        private string itemText;

        public string value
        {
            get
            {
                return this.itemValue;
            }
            // Here value is the setter's implicit parameter, not the property of the same name.
            set
            {
                this.itemValue = value;
            }
        }

        public string text
        {
            get
            {
                return this.itemText;
            }
            set
            {
                this.itemText = value;
            }
        }
    }
}
