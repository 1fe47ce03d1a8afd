/*
 * Holds the per-row control bundle and two menu item labels taken from the shared string
 * constants.
 */
using System;

namespace telraLor
{
    public partial class SpecJobInksPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Being a struct, copying a row copies only the references to its controls and color
        /// objects, not the objects.
        /// </summary>
        private struct SolidControlRow
        {
            public Zalterix.Object.ColorObject patchColorObj;
            public Zalterix.Object.ColorObject selColorObj;
            public System.Windows.Forms.Label label;
            public System.Windows.Forms.ComboBox comboBox;
            public System.Windows.Forms.NumericUpDown LDial,ADial,BDial,DDial;
        }
        
        private static String MENU_ITEM_ISO_STD = telraLor.Strings.StringConstants.ISOStandard;
        private static String MENU_ITEM_G7_STD = telraLor.Strings.StringConstants.G7Standard;
    }
}
