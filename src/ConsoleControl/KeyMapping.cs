namespace ConsoleControl
{
    using System.Windows.Forms;

    /// <summary>
    /// Represents a accelerator used to automatically send data to the process
    /// when recieved from the console.
    /// </summary>
    public class KeyMapping
    {

        private bool control;

        private bool alt;

        private bool shift;

        private Keys key_code;

        private string send_keys_mapping;

        private string stream_mapping;

        /// <summary>
        /// Initialises a new instance of the KeyMapping class.
        /// </summary>
        public KeyMapping()
        {

        }

        /// <summary>
        /// Initialises a new instance of the KeyMapping class.
        /// </summary>
        public KeyMapping(bool control, bool alt, 
            bool shift, Keys keyCode, string sendKeysMapping, string streamMapping)
        {
            // Goes through the properties, so it behaves the same as setting each one after the
            // parameterless constructor.
            ControlKey = control;
            AltKey = alt;
            ShiftKey = shift;
            Key = keyCode;
            SendKeysMapping = sendKeysMapping;
            StreamMapping = streamMapping;
        }

        /// <summary>
        /// Control or not
        /// </summary>
        public bool ControlKey
        {
            get { return control; }
            set { control = value; }
        }
        
        /// <summary>
        /// Alt or not
        /// </summary>
        public bool AltKey
        {
            get { return alt; }
            set { alt = value; }
        }

        /// <summary>
        /// Shift or not
        /// </summary>
        public bool ShiftKey
        {
            get { return shift; }
            set { shift = value; }
        }

        /// <summary>
        /// Key code
        /// </summary>
        public Keys Key
        {
            get { return key_code; }
            set { key_code = value; }
        }

        /// <summary>
        /// Mapping for send keys
        /// </summary>
        public string SendKeysMapping
        {
            get { return send_keys_mapping; }
            set { send_keys_mapping = value; }
        }

        /// <summary>
        /// Mapping for streams
        /// </summary>
        public string StreamMapping
        {
            get { return stream_mapping; }
            set { stream_mapping = value; }
        }

    }
}
