/*
 * A plain pair of a description and a regular-expression text. AppSettings.Load fills it from
 * config items or the built-in list, and Save writes it back as Desc and Content. Neither value is
 * checked or compiled here.
 */
namespace Net.Raldevan.ApkIDE
{
    class RegexEntry
    {
        string description;

        string content;

        public RegexEntry()
        {
        }

        public RegexEntry(string description, string content)
            : this()
        {
            this.Description = description;
            this.Content = content;
        }

        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        public string Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }
    }
}
