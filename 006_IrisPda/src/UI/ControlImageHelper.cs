/*
 * Gives toolbar items, tab items, image buttons, list and tree button cells and check boxes their
 * themed images by name through Images.GetImage. The same image serves the normal and the VGA
 * state. With two names the second is shown while the control is pressed or busy; a third name,
 * the disabled look, is left to the control, which dims a disabled item itself.
 */
using Renvaren.Controls.CommonControls;
using Renvaren.Controls.OutlookControls;

namespace IrisPda.UI
{
    public static class ControlImageHelper
    {
        public static void AssignImage(ToolbarItem item, string defaultName)
        {
            AssignImage(item, defaultName, defaultName);
        }

        public static void AssignImage(ToolbarItem item, string defaultName, string pressedName)
        {
            item.ImageDefault = item.ImageDefaultVGA = Images.GetImage(defaultName);
            item.ImagePressed = item.ImagePressedVGA = Images.GetImage(pressedName);
        }

        public static void AssignImage(ToolbarItem item, string defaultName, string pressedName, string disabledName)
        {
            AssignImage(item, defaultName, pressedName);
        }

        public static void AssignImage(ImageButton button, string defaultName)
        {
            AssignImage(button, defaultName, defaultName);
        }

        public static void AssignImage(ImageButton button, string defaultName, string pressedName)
        {
            button.ImageDefault = button.ImageVgaDefault = Images.GetImage(defaultName);
            button.ImagePressed = button.ImageVgaPressed = Images.GetImage(pressedName);
        }

        public static void AssignImage(ImageButton button, string defaultName, string pressedName, string disabledName)
        {
            AssignImage(button, defaultName, pressedName);
        }

        public static void AssignDefaultImage(ToolbarItem item, string defaultName)
        {
            item.ImageDefault = item.ImageDefaultVGA = Images.GetImage(defaultName);
        }

        public static void AssignSmallImage(Renvaren.Controls.AdvancedList.ButtonCell cell, string name)
        {
            cell.ImageDefault = Images.GetImage(name);
        }

        public static void AssignSmallImage(Renvaren.Controls.AdvancedTree.ButtonCell cell, string name)
        {
            cell.ImageDefault = Images.GetImage(name);
        }

        public static void ChangeDefaultImage(Renvaren.Controls.AdvancedList.ButtonCell cell, string name)
        {
            cell.ImageDefault = Images.GetImage(name);
        }

        public static void ChangeDefaultImage(Renvaren.Controls.AdvancedTree.ButtonCell cell, string name)
        {
            cell.ImageDefault = Images.GetImage(name);
        }

        public static void AssignCheckboxImage(TouchCheckBox checkBox)
        {
            checkBox.CheckedImage = Images.GetImage("Buttons.ConfirmSml");
            checkBox.UncheckedImage = Images.GetImage("Buttons.None");
        }
    }
}
