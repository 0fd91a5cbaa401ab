namespace _LoaderFirmware
{
    public partial class LoaderFirmware
    {
        /// <summary>
        /// One line of the ports list: the port type, its name and the name the port is opened
        /// by (the serial port, or for CAN the source address in hex).
        /// </summary>
        private partial struct PortEntry
        {
            private string portNameString;

            public void AddPortType(PortType type)
            {
                this.portType = type;
            }

            public void AddPortName(string name)
            {
                this.portName = name;
            }

            public void SetPortNameString(string name)
            {
                this.portNameString = name;
            }

            public string GetPortNameString()
            {
                return this.portNameString;
            }

            public PortType GetPortType()
            {
                return this.portType;
            }

            /// <summary>
            /// The text the list shows: the port-type name, then the port's name.
            /// </summary>
            public string GetStringSpeedList()
            {
                string typeName = (this.portType == PortType.PORT_TYPE_CAN) ? PORT_TYPE_NAME_CAN : PORT_TYPE_NAME_SERIAL;
                return typeName + " " + this.portName;
            }
        }
    }
}
