// Replaces the data core library: a small working stand-in written from its callers in src/.

namespace MelviRix.Data.Core
{
    /// <summary>
    /// One group of the waveform display: its frame settings and a fixed number of wave slots.
    /// </summary>
    public class GroupSetting
    {
        /// <summary>
        /// The palette that GetColor cycles through.
        /// </summary>
        private static readonly int[] palette =
        {
            0xFF0000, 0x0000FF, 0x008000, 0xFF8C00, 0x800080, 0x00CED1, 0xFF1493, 0x808000,
            0x8B4513, 0x4682B4, 0x32CD32, 0xDC143C, 0x9400D3, 0x2F4F4F, 0xDAA520, 0x000000,
        };

        public bool use;
        public string groupName = "";
        public int zoneMode;
        public int dataPerLine = 1;
        public long cursorA = -1;
        public long cursorB = -1;
        public long viewStartDataNo;
        public int limitMode;
        public int lineWidth = 1;
        public bool showCursorValue;
        public WaveSetting[] waves;

        /// <summary>
        /// Every slot starts unassigned, with its index, colour and Y axis taken from its position.
        /// </summary>
        public GroupSetting(int waveNum)
        {
            waves = new WaveSetting[waveNum];
            for (int i = 0; i < waveNum; i++)
            {
                waves[i] = new WaveSetting();
                waves[i].index = (short)i;
                waves[i].color = GetColor(i);
                waves[i].yAxis.no = (short)i;
            }
        }

        // For the serializer in DisplaySetting.Load.
        private GroupSetting()
        {
        }

        /// <summary>
        /// A new colour for the index, wrapping round the palette: index 16 gives index 0's colour.
        /// </summary>
        public static ColorValue GetColor(int index)
        {
            int rgb = palette[index % palette.Length];
            var color = new ColorValue();
            color.A = 255;
            color.R = (rgb >> 16) & 0xFF;
            color.G = (rgb >> 8) & 0xFF;
            color.B = rgb & 0xFF;
            return color;
        }
    }

    /// <summary>
    /// One wave slot. A negative logicalChNo marks the slot as unassigned.
    /// </summary>
    public class WaveSetting
    {
        public short index;
        public long logicalChNo = -1;
        public bool use;
        public double scaleMin;
        public double scaleMax = 100;
        public double zoneMin;
        public double zoneMax = 100;
        public DigitFormat format = DigitFormat.Digit;
        public MeterType meterType = MeterType.CH;
        public ColorValue color = new ColorValue();
        public YAxisSetting yAxis = new YAxisSetting();
    }

    /// <summary>
    /// A wave's Y axis, its grid and its four trip slots: upper and lower trip, then upper and
    /// lower indicator.
    /// </summary>
    public class YAxisSetting
    {
        public short no;
        public int mode;
        public AxisType type = AxisType.Wave;
        public TitleMode titleMode = TitleMode.Manual;
        public string title = "";
        public long frontChNo = -1;
        public bool gridUse;
        public double gridValue = 1;
        public bool[] tripUse = new bool[4];
        public double[] tripValue = new double[4];
        public ColorValue[] tripColor = { GroupSetting.GetColor(0), GroupSetting.GetColor(1), GroupSetting.GetColor(2), GroupSetting.GetColor(3) };
    }

    public class ColorValue
    {
        public int A = 255;
        public int R;
        public int G;
        public int B;
    }

    public enum DigitFormat
    {
        Digit,
    }

    public enum MeterType
    {
        CH,
    }

    public enum AxisType
    {
        Wave,
    }

    public enum TitleMode
    {
        Manual,
    }
}
