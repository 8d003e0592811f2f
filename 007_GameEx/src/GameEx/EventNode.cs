namespace GameEx
{
    /// <summary>
    /// One item of an event: an LCD text, LED animation, LED flash, speech, sample or control
    /// lighting. Stored in the event inis as "Enabled,Device,Value" under the event's name; the
    /// value may itself hold commas.
    /// </summary>
    class EventNode
    {
        public enum SystemType { GameEx, Mame }

        public SystemType System;
        public string Type;
        public bool Enabled;
        public string Name;
        public string Device;
        public string Value;
        public int State;
        public bool Complete;

        public EventNode(SystemType system, string type, bool enabled, string name, string device, string value)
        {
            System = system;
            Type = type;
            Enabled = enabled;
            Name = name;
            Device = device;
            Value = value;
        }

        /// <summary>Null or malformed text keeps the defaults.</summary>
        public void FromString(string str)
        {
            if (string.IsNullOrEmpty(str))
                return;
            string[] parts = str.Split(new char[] { ',' }, 3);
            if (parts.Length != 3)
                return;
            Enabled = Convert.StrToBool(parts[0]);
            Device = parts[1];
            Value = parts[2];
        }

        public override string ToString()
        {
            return string.Format("{0},{1},{2}", Enabled, Device, Value);
        }
    }

    /// <summary>
    /// The events that play together; the queue moves on when all of them report complete, so
    /// missing and disabled ones are left out.
    /// </summary>
    class QueueNode
    {
        public System.Collections.Generic.List<EventNode> EventArray = new System.Collections.Generic.List<EventNode>();
        public bool SpeakNFlash;

        public QueueNode(EventNode eventNode, bool speakNFlash)
            : this(new EventNode[] { eventNode }, speakNFlash)
        {
        }

        public QueueNode(EventNode[] eventNodes, bool speakNFlash)
        {
            foreach (EventNode eventNode in eventNodes)
                if (eventNode != null && eventNode.Enabled)
                    EventArray.Add(eventNode);
            SpeakNFlash = speakNFlash;
        }
    }
}
