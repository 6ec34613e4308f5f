/*
 * Represents one wave row of a group grid, exposing the fields of its WaveSetting as bindable
 * properties. Text setters parse the input, keep the old value when parsing fails, clamp it to a
 * range and write it into Wave before raising change notifications. Changing either scale bound
 * re-runs the grid and trip setters so those values are re-clamped to the new span, and SetTag
 * assigns a channel and resets scale, grid and trip values from it. Wave must be assigned before
 * any property is read, as every accessor dereferences it.
 */
using MelviRix.Data.Core;
using MelviRix.Wpf.Controls;
using System;
using System.Windows.Media;

namespace MelviRix.Monitor
{
    public class GroupSettingItem : ProDataGridDataItem
	{
		#region Properties
		/// <summary>
		/// Set in the constructor: 1e-16 is the smallest grid step, and scale bounds are clamped to
		/// plus or minus 1e16 minus that step.
		/// </summary>
		private readonly double defaultScaleExp;
        private readonly double defaultScaleMax;
        private readonly double defaultScaleMin;
        /// <summary>
        /// Zone bounds are kept between 0 and 100.
        /// </summary>
        private const double defaultZoneMin = 0;
        private const double defaultZoneMax = 100;

        public WaveSetting Wave { get; set; }
        public TagInfo Tag { get; set; }
        public LabelMode TagShowMode { get; set; }
		public bool WaveUsed 
        {
            get
            {
                return Wave.use;
            }

            set 
            {
                Wave.use = value;
                OnPropertyChanged("WaveUsed");
                if(WaveUseChangedEvent != null)
                {
                    // Raised with null args; the group data model handles it by recomputing the
                    // group's use flag.
                    WaveUseChangedEvent(this, null);
                }
            }
        }
        public string WaveNoStr
        {
            get
            {
                // Index is zero-based, so index 0 shows W01 and index 11 shows W12.
                return string.Format("W{0:00}", Wave.index+1);
            }
        }
		public string TagShowString
		{
			get
			{
                string tagShowString = "";
                if (Tag != null)
                {
                    tagShowString = TagInfoUtility.GetTagDisplayTitle(Tag, TagShowMode);
                }
                else
                {
                    tagShowString = Resource.IDS_None;
                }

                return tagShowString;
			}
		}

		public string ScaleMinStr 
        {
            get
            {
                return Wave.scaleMin.ToString(FormatStr);
            }
            set 
            {
                Wave.scaleMin = ParseValue(value, Wave.scaleMin, defaultScaleMin, defaultScaleMax);
                OnPropertyChanged("ScaleMinStr");

                // An equal max is raised by 1 so the span stays non-zero: setting min to 100 while
                // max is 100 leaves max at 101.
                if (Wave.scaleMin == Wave.scaleMax)
                {
                    Wave.scaleMax++;
                    OnPropertyChanged("ScaleMaxStr");
                }

                // Self-assignment re-runs each setter, which parses the formatted text and clamps
                // it against the new scale; the text is rounded to FormatStr's decimals, so with
                // F1 a trip value of 12.34 is stored as 12.3.
                GridValueStr = GridValueStr;
                Trip01ValueStr = Trip01ValueStr;
                Trip02ValueStr = Trip02ValueStr;
            }
        }

		public string ScaleMaxStr 
        {
            get
            {
                return Wave.scaleMax.ToString(FormatStr);
            }

            set 
            {
                Wave.scaleMax = ParseValue(value, Wave.scaleMax, defaultScaleMin, defaultScaleMax);
                OnPropertyChanged("ScaleMaxStr");

                // Mirror of the min setter: an equal min is lowered by 1.
                if (Wave.scaleMax == Wave.scaleMin)
                {
                    Wave.scaleMin--;
                    OnPropertyChanged("ScaleMinStr");
                }

                GridValueStr = GridValueStr;
                Trip01ValueStr = Trip01ValueStr;
                Trip02ValueStr = Trip02ValueStr;
            }
        }

		public bool GridUsed 
        {
            get
            {
                return Wave.yAxis.gridUse;
            }

            set 
            {
                Wave.yAxis.gridUse = value;
                OnPropertyChanged("GridUsed");
            }
        }

        public string GridValueStr 
        {
            get
            {
                return Wave.yAxis.gridValue.ToString(FormatStr);
            }

            set 
            {
                // Clamped to between 1e-16 and the scale limit, then snapped to a round step by
                // CheckGridValue.
                Wave.yAxis.gridValue = ParseValue(value, Wave.yAxis.gridValue, defaultScaleExp, defaultScaleMax);
                Wave.yAxis.gridValue = CheckGridValue(Wave.yAxis.gridValue);
                OnPropertyChanged("GridValueStr");
            }
        }

		public string ZoneMinStr 
        {
            get
            {
                return Wave.zoneMin.ToString("F1");
            }

            set 
            {
                // Zone bounds stay at least 1 apart: with zoneMax 50, an entered min of 80 becomes
                // 49.
                Wave.zoneMin = ParseValue(value, Wave.zoneMin, defaultZoneMin, Wave.zoneMax - 1);
                OnPropertyChanged("ZoneMinStr");
            }
        }

        public string ZoneMaxStr 
        {
            get
            {
                return Wave.zoneMax.ToString("F1");
            }

            set 
            {
                Wave.zoneMax = ParseValue(value, Wave.zoneMax, Wave.zoneMin + 1, defaultZoneMax);
                OnPropertyChanged("ZoneMaxStr");
            }
        }

		public Brush WaveColor 
        {
            get
            {
                return ConvertColor(Wave.color);
            }

            set 
            {
                Wave.color = ConvertColor(value);
                OnPropertyChanged("WaveColor");
            }
        }

		public bool Trip01Used 
        {
            get
            {
                return Wave.yAxis.tripUse[0];
            }

            set 
            {
                Wave.yAxis.tripUse[0] = value;
                OnPropertyChanged("Trip01Used");
            }
        }

		public string Trip01ValueStr 
        {
            get
            {
                return Wave.yAxis.tripValue[0].ToString(FormatStr);
            }

            set 
            {
                // Trip values are clamped to the wave's current scale range.
                Wave.yAxis.tripValue[0] = ParseValue(value, Wave.yAxis.tripValue[0], Wave.scaleMin, Wave.scaleMax);
                OnPropertyChanged("Trip01ValueStr");
            }
        }

		public Brush Trip01Color 
        {
            get
            {
                return ConvertColor(Wave.yAxis.tripColor[0]);
            }

            set 
            {
                Wave.yAxis.tripColor[0] = ConvertColor(value);
                OnPropertyChanged("Trip01Color");
            }
        }

		public bool Trip02Used 
        {
            get
            {
                return Wave.yAxis.tripUse[1];
            }

            set 
            {
                Wave.yAxis.tripUse[1] = value;
                OnPropertyChanged("Trip02Used");
            }
        }

		public string Trip02ValueStr
		{
			get 
            {
                return Wave.yAxis.tripValue[1].ToString(FormatStr); 
            }

			set
			{
                Wave.yAxis.tripValue[1] = ParseValue(value, Wave.yAxis.tripValue[1], Wave.scaleMin, Wave.scaleMax);
                OnPropertyChanged("Trip02ValueStr");
            }
        }

		public Brush Trip02Color 
        {
            get
            {
                return ConvertColor(Wave.yAxis.tripColor[1]);
            }

            set 
            {
                Wave.yAxis.tripColor[1] = ConvertColor(value);
                OnPropertyChanged("Trip02Color");
            }
        }

        public bool IsChannelChangable { get; private set; }

        public string YAxisTitle
        {
            get
            {
                return Wave.yAxis.title;
            }
            set
            {
                Wave.yAxis.title = value;
            }
        }

        public short YAxisNo
        {
            get
            {
                return Wave.yAxis.no;
            }

            set
            {
                Wave.yAxis.no = value;
            }
        }

        public EventHandler WaveUseChangedEvent;
        #endregion

        #region Constructor
        public GroupSettingItem(GroupSettingDataModel dataModel, bool channelChangable = true)
            :base(dataModel)
        {
            defaultScaleExp = Math.Pow(10, -16);
            defaultScaleMax = Math.Pow(10, 16) - defaultScaleExp;
            defaultScaleMin = -defaultScaleMax;

            IsChannelChangable = channelChangable;
        }
        #endregion

        #region Methods
        /// <summary>
        /// A null tag sets logicalChNo to -1, which the group model treats as an unused wave; a tag
        /// copies its channel number and range, sets the grid step to 1 without snapping, and puts
        /// trip 1 at the channel max and trip 2 at the min.
        /// </summary>
        public void SetTag(TagInfo tag)
        {
            Tag = tag;
            if (tag != null)
            {
                Wave.logicalChNo = tag.channelInfo.no;
                Wave.scaleMin = tag.channelInfo.min;
                Wave.scaleMax = tag.channelInfo.max;
                Wave.yAxis.gridValue = 1.0;
                Wave.yAxis.tripValue[0] = tag.channelInfo.max;
                Wave.yAxis.tripValue[1] = tag.channelInfo.min;
            }
            else
            {
                Wave.logicalChNo = -1;
            }

            // Dependent text properties are re-notified because both their values and their
            // decimal format follow the tag.
            OnPropertyChanged("TagShowString");
            OnPropertyChanged("ScaleMinStr");
            OnPropertyChanged("ScaleMaxStr");
            OnPropertyChanged("GridValueStr");
            OnPropertyChanged("Trip01ValueStr");
            OnPropertyChanged("Trip02ValueStr");
        }
		#endregion

        #region Private Methods

        /// <summary>
        /// Decimal places follow the tag's channel, e.g. decimalPoint 3 gives F3; without a tag one
        /// decimal is used.
        /// </summary>
        private string FormatStr {
            get
            {
                string format = "F1";
                if (Tag != null)
                {
                    format = string.Format("F{0}", Tag.channelInfo.decimalPoint);
                }

                return format;
            }
        }

        private double CheckGridValue(double grid)
        {
            double newGrid = grid;
            // A step larger than the scale span is first cut to a quarter of it.
            if (newGrid > Math.Abs(Wave.scaleMax - Wave.scaleMin))
            {
                newGrid = Math.Abs(Wave.scaleMax - Wave.scaleMin) / 4.0f;
            }

            // The step's leading digit is snapped to 1, 2 or 5 times its power of ten: 37 gives
            // exponent 1 and digit 3, so 20; a span of 100 with step 150 gives 25, then 20; 700
            // gives 500.
            int exp = (int)Math.Floor(Math.Log10(newGrid));
            int m = (int)(newGrid / Math.Pow(10, exp));
            if (m > 2 && m < 5) m = 2;
            if (m > 5) m = 5;
            newGrid = m * Math.Pow(10, exp);

            return newGrid;
        }

        private static Brush ConvertColor(ColorValue color)
        {
            return new SolidColorBrush(System.Windows.Media.Color.FromArgb((byte)color.A, (byte)color.R, (byte)color.G, (byte)color.B));
        }

        /// <summary>
        /// Reads the colour back by parsing the brush's string form, which for a SolidColorBrush is
        /// its #AARRGGBB hex value.
        /// </summary>
        private static ColorValue ConvertColor(Brush brush)
        {
            ColorValue color = new ColorValue();
            System.Windows.Media.Color colorItem = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(brush.ToString());
            color.A = colorItem.A;
            color.R = colorItem.R;
            color.G = colorItem.G;
            color.B = colorItem.B;

            return color;
        }

        /// <summary>
        /// Unparseable text keeps oldValue; max is applied before min, so if min exceeds max the
        /// result is min.
        /// </summary>
        private static double ParseValue(string strValue, double oldValue, double min, double max)
        {
            double retValue = 0;

            if (!double.TryParse(strValue, out retValue))
            {
                retValue = oldValue;
            }

            if (retValue > max)
            {
                retValue = max;
            }

            if (retValue < min)
            {
                retValue = min;
            }

            return retValue;
        }
		#endregion
	}
}
