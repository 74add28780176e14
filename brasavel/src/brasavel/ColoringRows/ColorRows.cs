using System.Collections.Generic;
using System.Drawing;

namespace brasavel.ColoringRows
{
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

        public ColorRows()
        {
            InitNormalRecordParametersList();
            InitSpeedyRecordParametersList();
            InitShutdownsList();
            InitLaunchesList();
            InitHandChangeParametersList();
            InitAutoChangeParametersList();
            InitChangeTelemechanicsParametersList();
            InitSystemMessageList();
            InitTextList();
        }
        void InitNormalRecordParametersList()
        {
            WriteMeasuresColor = Color.White;
        }
        void InitSpeedyRecordParametersList()
        {
            ChangeRemoteSettingColor = Color.White;
        }

        void InitShutdownsList()
        {
            ChangOperatorSettingColor = ColorTranslator.FromHtml("#FFC0CB");
        }
        void InitLaunchesList()
        {
            SystemMessagesColor = ColorTranslator.FromHtml("#CCFFCC");
        }
        void InitHandChangeParametersList()
        {
            LaunchesColor = ColorTranslator.FromHtml("#00FFFF");
        }

        void InitAutoChangeParametersList()
        {
            ShutdownsColor = ColorTranslator.FromHtml("#00FFFF");
        }

        void InitChangeTelemechanicsParametersList()
        {
            NoStartSUMessagesColor = ColorTranslator.FromHtml("#00FFFF");
        }

        void InitSystemMessageList()
        {
            PowerOnColor = ColorTranslator.FromHtml("#00FFFF");
            PowerOffColor = ColorTranslator.FromHtml("#00FFFF");
        }
        void InitTextList()
        {
            TextColor = Color.Black;
        }
    }
}
