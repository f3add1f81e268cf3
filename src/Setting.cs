using System;
using System.IO;
using System.Xml.Serialization;

namespace AudioConvert
{
    /// <summary>
    /// The program's settings, kept as XML in config.cfg beside the exe. A missing or unreadable
    /// file gives the defaults: 44100 Hz, 16 bit, stereo, a window of the form's minimum size.
    /// </summary>
    public class Setting
    {
        public int wleft = 100;
        public int wtop = 100;
        public int wwidth = 702;
        public int wheight = 308;
        public bool wMax = false;
        public string sDir = "";
        public bool chkQuality = false;
        public int SampleRates = 4;
        public int BitDepths = 1;
        public int ChannelCounts = 1;
        public string sLastTaskFile = "";
        public string nFileSize = "";

        [XmlIgnore]
        public string FileName = "";

        public static Setting LoadSettings(string path)
        {
            Setting setting = null;
            try
            {
                if (File.Exists(path))
                    using (FileStream fs = File.OpenRead(path))
                        setting = (Setting)new XmlSerializer(typeof(Setting)).Deserialize(fs);
            }
            catch (InvalidOperationException)
            {
            }
            if (setting == null) setting = new Setting();
            setting.FileName = path;
            return setting;
        }

        public void Save()
        {
            using (FileStream fs = File.Create(FileName))
                new XmlSerializer(typeof(Setting)).Serialize(fs, this);
        }
    }
}
