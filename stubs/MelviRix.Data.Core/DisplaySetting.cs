// Replaces the data core library: a small working stand-in written from its callers in src/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace MelviRix.Data.Core
{
    /// <summary>
    /// The whole waveform display setting: its groups, display modes and data marks. Saved as XML.
    /// </summary>
    public class DisplaySetting
    {
        public GroupSetting[] groups;
        public LabelMode labelMode;
        public int timeMode;
        public bool dimensionAutoConvert;
        public bool showAlarm;
        public bool autoX;
        public bool autoY;
        public bool isLink;
        public int nextMarkNo;
        public Dictionary<int, DataMark> dataMarks = new Dictionary<int, DataMark>();

        public DisplaySetting(int groupNum, int waveNum)
        {
            groups = new GroupSetting[groupNum];
            for (int i = 0; i < groupNum; i++)
            {
                groups[i] = new GroupSetting(waveNum);
            }
        }

        // For the serializer in Load.
        private DisplaySetting()
        {
        }

        /// <summary>
        /// Back to a new setting of the same size: every group unused, every wave unassigned, the
        /// modes at their defaults and no marks.
        /// </summary>
        public void Initialize()
        {
            for (int i = 0; i < groups.Length; i++)
            {
                groups[i] = new GroupSetting(groups[i].waves.Length);
            }
            labelMode = LabelMode.Name;
            timeMode = TimeMode.Real;
            dimensionAutoConvert = false;
            showAlarm = false;
            autoX = false;
            autoY = false;
            isLink = false;
            nextMarkNo = 0;
            ResetMarks();
        }

        public void ResetMarks()
        {
            dataMarks.Clear();
        }

        /// <summary>
        /// Stores the mark under its own number, replacing any mark with that number.
        /// </summary>
        public void AddMark(DataMark mark)
        {
            dataMarks[mark.no] = mark;
        }

        /// <summary>
        /// Writes the whole setting to the file. False when it can't be written.
        /// </summary>
        public bool Save(string path)
        {
            try
            {
                using (var stream = File.Create(path))
                {
                    new DataContractSerializer(typeof(DisplaySetting)).WriteObject(stream, this);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a file written by Save into this instance. False when it can't be read; the
        /// setting is then left as it was.
        /// </summary>
        public bool Load(string path)
        {
            DisplaySetting loaded;
            try
            {
                using (var stream = File.OpenRead(path))
                {
                    loaded = (DisplaySetting)new DataContractSerializer(typeof(DisplaySetting)).ReadObject(stream);
                }
            }
            catch (Exception)
            {
                return false;
            }

            groups = loaded.groups;
            labelMode = loaded.labelMode;
            timeMode = loaded.timeMode;
            dimensionAutoConvert = loaded.dimensionAutoConvert;
            showAlarm = loaded.showAlarm;
            autoX = loaded.autoX;
            autoY = loaded.autoY;
            isLink = loaded.isLink;
            nextMarkNo = loaded.nextMarkNo;
            dataMarks = loaded.dataMarks;
            return true;
        }
    }

    /// <summary>
    /// A mark set on the data, keyed in DisplaySetting.dataMarks by its number.
    /// </summary>
    public struct DataMark
    {
        public int no;
    }

    /// <summary>
    /// The values of DisplaySetting.timeMode.
    /// </summary>
    public static class TimeMode
    {
        public const int Real = 0;
        public const int Relative = 1;
    }

    public static class DataHelper
    {
        public const int NUM_WavePerGroup = 50;
    }
}
