// Stand-in for Sirenix Odin Inspector: editor attributes only, with no effect at run time.
using System;

namespace Sirenix.OdinInspector
{
    public enum ButtonSizes { Small }
    public enum TitleAlignments { Left }

    [AttributeUsage(AttributeTargets.Method)]
    public class ButtonAttribute : Attribute { public ButtonAttribute(ButtonSizes size) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class OnValueChangedAttribute : Attribute { public OnValueChangedAttribute(string methodName) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class TitleAttribute : Attribute
    {
        public TitleAttribute(string title, string subtitle, TitleAlignments alignment, bool horizontalLine, bool bold) { }
    }
}
