using System.Collections.Generic;

namespace GameEx
{
    /// <summary>
    /// The arcade controls that can carry a light: MAME-style names (the input map and profile
    /// keys; the player is character 1 and a button's number the last character) with the names
    /// the animation editor uses for them.
    /// </summary>
    class Controls
    {
        public class ControlNode
        {
            public string Name;
            public string AnimEditorName;

            public ControlNode(string name, string animEditorName)
            {
                Name = name;
                AnimEditorName = animEditorName;
            }
        }

        public static ControlNode[] ControlArray = CreateControlArray();

        private static ControlNode[] CreateControlArray()
        {
            List<ControlNode> controls = new List<ControlNode>();
            for (int player = 1; player <= 4; player++)
            {
                controls.Add(new ControlNode(string.Format("P{0}_START", player), string.Format("Player {0} Start", player)));
                for (int button = 1; button <= 8; button++)
                    controls.Add(new ControlNode(string.Format("P{0}_BUTTON{1}", player, button), string.Format("Player {0} Button {1}", player, button)));
                foreach (string direction in new string[] { "UP", "DOWN", "LEFT", "RIGHT" })
                    controls.Add(new ControlNode(string.Format("P{0}_JOYSTICK_{1}", player, direction), string.Format("Player {0} Joystick {1}", player, direction)));
                controls.Add(new ControlNode(string.Format("COIN{0}", player), string.Format("Coin {0}", player)));
            }
            return controls.ToArray();
        }
    }
}
