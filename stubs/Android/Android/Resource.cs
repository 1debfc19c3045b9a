// Stand-in for Android.Resource (android.R): the platform resources the code names, with their real ids and values.
using System.Linq;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Attribute
        {
            public const int StateFocused = 16842908;
            public const int StateEnabled = 16842910;
            public const int StateChecked = 16842912;
            public const int StateSelected = 16842913;
            public const int StatePressed = 16842919;
            public const int StateActivated = 16843518;
        }

        public sealed class Color
        {
            public const int White = 17170443;
            public const int Black = 17170444;
            public const int Transparent = 17170445;
        }

        public sealed class Id
        {
            public const int List = 16908298;
            public const int Message = 16908299;
            public const int Content = 16908290;
            public const int Title = 16908310;
            public const int Button1 = 16908313;
            public const int Button2 = 16908314;
            public const int Button3 = 16908315;
            public const int Text1 = 16908308;
            public const int Home = 16908332;
        }

        public sealed class Integer
        {
            public const int ConfigShortAnimTime = 17694720;
            public const int ConfigMediumAnimTime = 17694721;
            public const int ConfigLongAnimTime = 17694722;
        }

        public sealed class Layout
        {
            public const int SimpleListItem1 = 17367043;
        }

        static readonly (int Id, string Name, string Value)[] Platform =
        {
            (Attribute.StateFocused, "attr/state_focused", null), (Attribute.StateEnabled, "attr/state_enabled", null),
            (Attribute.StateChecked, "attr/state_checked", null), (Attribute.StateSelected, "attr/state_selected", null),
            (Attribute.StatePressed, "attr/state_pressed", null), (Attribute.StateActivated, "attr/state_activated", null),
            (Color.White, "color/white", "#ffffffff"), (Color.Black, "color/black", "#ff000000"), (Color.Transparent, "color/transparent", "#00000000"),
            (Id.Content, "id/content", null), (Id.List, "id/list", null), (Id.Message, "id/message", null), (Id.Title, "id/title", null),
            (Id.Button1, "id/button1", null), (Id.Button2, "id/button2", null), (Id.Button3, "id/button3", null), (Id.Text1, "id/text1", null), (Id.Home, "id/home", null),
            (Integer.ConfigShortAnimTime, "integer/config_shortAnimTime", "200"), (Integer.ConfigMediumAnimTime, "integer/config_mediumAnimTime", "400"),
            (Integer.ConfigLongAnimTime, "integer/config_longAnimTime", "500"),
            (Layout.SimpleListItem1, "layout/simple_list_item_1", null),
            (17105000, "dimen/status_bar_height", "24dp"), // internal to Android (found by name only): the stand-in's id
        };

        /// <summary>
        /// Only the platform resources listed in the table are found here, and any other name gives
        /// 0, while Android's getIdentifier knows every platform resource.
        /// </summary>
        internal static int GetIdentifier(string name, string type) => Platform.FirstOrDefault(p => p.Name == type + "/" + name).Id;
        internal static string GetName(int id) => Platform.FirstOrDefault(p => p.Id == id).Name;
        internal static string Value(int id) => Platform.FirstOrDefault(p => p.Id == id).Value;
        internal static string ColorValue(string name) => Platform.FirstOrDefault(p => p.Name == "color/" + name).Value;
        internal static int State(string attrName) => GetIdentifier(attrName, "attr");
    }
}
