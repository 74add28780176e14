/*
 * Holds one display color per message category plus a text color, with a list of strings beside
 * each. The constructor calls one initializer per category, so every new instance starts with
 * default colors. The string lists are never assigned here and stay null until a caller or a
 * deserializer sets them. All properties are public get/set, so any default can be replaced after
 * construction.
 */
using System.Collections.Generic;
using System.Drawing;

namespace brasavel.ColoringRows
{
    /// <summary>
    /// Lets the whole object, colors and lists together, be handled by serializers that honor this
    /// attribute.
    /// </summary>
    [System.Serializable]
    public class ColorRows
    {
        public Color WriteMeasuresColor { get; set; }
        public Color ChangeRemoteSettingColor { get; set; }
        public Color ChangOperatorSettingColor { get; set; }
        public Color SystemMessagesColor { get; set; }
        public Color LaunchesColor { get; set; }
        public Color ShutdownsColor { get; set; }
        public Color NoStartSUMessagesColor { get; set; }
        public Color PowerOnColor { get; set; }
        public Color PowerOffColor { get; set; }

        public Color TextColor { get; set; }

        public List<string> WriteMeasuresColorList { get; set; }
        public List<string> ChangeRemoteSettingColorList { get; set; }
        public List<string> ChangOperatorSettingColorList { get; set; }
        public List<string> SystemMessagesColorList { get; set; }
        public List<string> LaunchesColorList { get; set; }
        public List<string> ShutdownsColorList { get; set; }
        public List<string> NoStartSUMessagesColorList { get; set; }
        public List<string> PowerUPColorList { get; set; }
        public List<string> PowerOffColorList { get; set; }
        public List<string> TextColorList { get; set; }

        /// <summary>
        /// Call order does not matter, because each initializer writes only its own properties.
        /// </summary>
        public ColorRows()
        {
            InitWriteMeasuresColor();
            InitChangeRemoteSettingColor();
            InitChangOperatorSettingColor();
            InitSystemMessagesColor();
            InitLaunchesColor();
            InitShutdownsColor();
            InitNoStartSUMessagesColor();
            InitPowerOnOffColors();
            InitTextColor();
        }
        void InitWriteMeasuresColor()
        {
            WriteMeasuresColor = Color.White;
        }
        void InitChangeRemoteSettingColor()
        {
            ChangeRemoteSettingColor = Color.White;
        }

        void InitChangOperatorSettingColor()
        {
            // The value is parsed from an HTML hex string by ColorTranslator.FromHtml, so a
            // malformed string would make construction fail.
            ChangOperatorSettingColor = ColorTranslator.FromHtml("#FFC0CB");
        }
        void InitSystemMessagesColor()
        {
            SystemMessagesColor = ColorTranslator.FromHtml("#CCFFCC");
        }
        void InitLaunchesColor()
        {
            // Launches, shutdowns, no-start messages and both power states all get the same hex
            // value, so those rows look alike until someone changes them.
            LaunchesColor = ColorTranslator.FromHtml("#00FFFF");
        }

        void InitShutdownsColor()
        {
            ShutdownsColor = ColorTranslator.FromHtml("#00FFFF");
        }

        void InitNoStartSUMessagesColor()
        {
            NoStartSUMessagesColor = ColorTranslator.FromHtml("#00FFFF");
        }

        void InitPowerOnOffColors()
        {
            // Both power colors are set in one initializer, unlike the other categories.
            PowerOnColor = ColorTranslator.FromHtml("#00FFFF");
            PowerOffColor = ColorTranslator.FromHtml("#00FFFF");
        }
        void InitTextColor()
        {
            // Text defaults to black, separate from the per-category colors.
            TextColor = Color.Black;
        }
    }
}
