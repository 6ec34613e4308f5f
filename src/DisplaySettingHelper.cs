/*
 * Builds, checks, merges, splits and saves waveform observation settings: a grid of groups, each
 * with wave slots that point at a logical channel number. The Construct methods fill slots in tag
 * order, tagNumPerGroup per group, and the Add and Reconstruct methods append after the last slot
 * whose channel number is non-negative. The Check and Reset methods clear slots whose channel no
 * provider lists (channel -1, use false) and recompute each group's use flag. For several
 * providers, the settings are merged position by position, checked, and split back into one copy
 * per provider. Load and Save keep a setting in a .pts file next to the data file, and the Clone
 * overloads copy settings field by field down to colors, which merging and splitting rely on.
 */
using MelviRix.Data.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelviRix.Monitor
{
    /// <summary>
    /// 波形観測設定のヘルパークラス
    /// 波形観測設定を作成したり、保存したりするのを、ここでやります。
    /// </summary>
    public class DisplaySettingHelper
    {
        /// <summary>
        /// 波形観測設定を読み込む
        /// </summary>
        /// <param name="displaySetting">波形観測設定</param>
        /// <param name="dataFolder">データファイルフォルダのパス</param>
        /// <param name="dataFileName">データファイル名</param>
        /// <returns>読み込みに成功したらtrue</returns>
        public static bool LoadDisplaySetting(DisplaySetting displaySetting, string dataFolder, string dataFileName)
        {
            // Stays false when no .pts file exists beside the data file; otherwise the result is
            // whatever Load reports.
            bool success = false;

            // 拡張子を｢.pts (MelviRix Setting)｣にする
            var ptsFileName = dataFileName.Substring(0, dataFileName.Length - 3) + "pts";
            // The line above replaces the last three characters of the name with "pts", so
            // "run01.csv" becomes "run01.pts". The folder is then joined with a single backslash.
            string loadPath = dataFolder + "\\" + ptsFileName;

            // 読み込み
            if (System.IO.File.Exists(loadPath))
            {
                // Load is attempted only when the file exists, so a missing setting file returns
                // false without reaching Load.
                success = displaySetting.Load(loadPath);
            }

            return success;
        }
        /// <summary>
        /// 波形観測設定を読み込む
        /// </summary>
        /// <param name="displaySetting">波形観測設定</param>
        /// <param name="dataFilePath">データファイルパス</param>
        /// <returns>読み込みに成功したらtrue</returns>
        public static bool LoadDisplaySetting(DisplaySetting displaySetting, string dataFilePath)
        {
            // Uses the same three-character replacement on a full path, so "log\run01.csv" becomes
            // "log\run01.pts" and the directory part is untouched.
            bool success = false;

            // 拡張子を｢.pts (MelviRix Setting)｣にする
            var ptsFilePath = dataFilePath.Substring(0, dataFilePath.Length - 3) + "pts";

            // 読み込み
            if (System.IO.File.Exists(ptsFilePath))
            {
                // When the .pts file is absent, displaySetting is not touched and the method
                // returns false.
                success = displaySetting.Load(ptsFilePath);
            }

            return success;
        }
        /// <summary>
        /// 波形観測設定を保存する
        /// </summary>
        /// <param name="displaySetting">波形観測設定</param>
        /// <param name="dataFolder">データファイルフォルダのパス</param>
        /// <param name="dataFileName">データファイル名</param>
        /// <returns>保存に成功したらtrue</returns>
        public static bool SaveDisplaySetting(DisplaySetting displaySetting, string dataFolder, string dataFileName)
        {
            // The folder is created first so that Save writes into an existing directory even when
            // the data folder is not yet on disk. CreateDirectory also creates any missing parent
            // folders.
            if (!System.IO.Directory.Exists(dataFolder))
            {
                System.IO.Directory.CreateDirectory(dataFolder);
            }

            // 拡張子を｢.pts (MelviRix Setting)｣にする
            var ptsFileName = dataFileName.Substring(0, dataFileName.Length - 3) + "pts";
            // Uses the same three-character replacement as the matching LoadDisplaySetting
            // overload, so a setting saved with a folder and name is found again by loading with
            // the same folder and name.
            var savePath = dataFolder + "\\" + ptsFileName;

            // 保存
            return displaySetting.Save(savePath);
        }
        /// <summary>
        /// 波形観測設定を保存する
        /// </summary>
        /// <param name="displaySetting">波形観測設定</param>
        /// <param name="dataFilePath">データファイルのパス</param>
        /// <returns>保存に成功したらtrue</returns>
        public static bool SaveDisplaySetting(DisplaySetting displaySetting, string dataFilePath)
        {
            // Unlike the folder overload, this one neither creates the directory nor trims a fixed
            // three characters.
            bool success = false;
            // An empty path skips saving and returns false.
            if (dataFilePath.Length > 0)
            {
                // 拡張子を｢.pts (MelviRix Setting)｣にする
                var saveFilePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dataFilePath), System.IO.Path.GetFileNameWithoutExtension(dataFilePath) + ".pts");
                // The extension is swapped with the Path helpers, so any extension length works:
                // "run01.csv" and "run01.data" both give "run01.pts" in the same directory. A bare
                // file name has an empty directory part and gives a relative "run01.pts".
                success = displaySetting.Save(saveFilePath);
            }

            return success;
        }
        /// <summary>
        /// タグリストから波形観測設定にグループ登録する
        /// </summary>
        /// <param name="setting">波形観測設定</param>
        /// <param name="provider">データプロバイダ</param>
        /// <param name="maxTagNum">最大タグ数</param>
        /// <param name="tagNumPerGroup">あるグループに登録するタグ数の最大</param>
        /// <param name="labelMode">ラベル表示モード</param>
        /// <param name="relativeTime">相対時刻表示にするならtrue。既定値はfalse。</param>
        /// <param name="useTrip">トリップを使用するかどうか</param>
        public static void ConstructDisplaySetting(DisplaySetting setting, IDataProvider provider, int maxTagNum = 2000, int tagNumPerGroup = 50, LabelMode labelMode = LabelMode.LogicalChNoTagName, bool relativeTime = false, bool useTrip = true)
        {
            // Initialize runs before the loop, so the setting starts from its own reset state.
            // Slots past the last tag are not touched by the loop and keep that state.
            setting.Initialize();
            setting.labelMode = labelMode;
            setting.timeMode = relativeTime ? TimeMode.Relative : TimeMode.Real;

            // タグ登録を開始
            for (int i = 0, n = provider.TagNum; i < n && i < maxTagNum; i++)
            {
                // Tags fill groups row by row. With tagNumPerGroup 50, tag 123 goes to group 2
                // (123/50) and wave 23 (123 - 2*50), which is i % tagNumPerGroup. A tagNumPerGroup
                // of zero makes this division throw.
                int groupIndex = i / tagNumPerGroup;
                int waveIndex = i - (i / tagNumPerGroup) * tagNumPerGroup;

                // グループ数を越えたので処理終了
                if (groupIndex >= setting.groups.Length)
                {
                    // Stops once the tags need more groups than the setting holds. At most
                    // groups.Length * tagNumPerGroup tags are registered, and fewer when maxTagNum
                    // or the tag count is lower.
                    break;
                }

                // グループを登録する
                var group = setting.groups[groupIndex];
                // The group fields are rewritten for every tag placed in the group, not just the
                // first. The values are the same each time, so the result does not depend on how
                // many tags the group gets.
                group.use = true;
                group.groupName = MakeGroupNameString(groupIndex);     // グループ名を設定
                group.zoneMode = 1;      // 塗りつぶし表示
                group.dataPerLine = 1;   // 1Dataを1Lineで表示
                group.cursorA = -1;      // カーソルA初期化
                group.cursorB = -1;      // カーソルB初期化
                group.viewStartDataNo = 0;   // 表示開始Data初期化

                // タグを登録する
                var tag = provider.Tags[i];
                var ch = tag.channelInfo;
                // The slot must exist. waveIndex runs up to tagNumPerGroup - 1, so each group
                // needs at least that many wave slots.
                var wave = group.waves[waveIndex];
                wave.logicalChNo = ch.no;     // 論理ch番号
                wave.use = true;              // 使用
                wave.scaleMin = ch.min;       // 下限
                wave.scaleMax = ch.max;       // 上限
                wave.zoneMin = 0;           // 0-100%のうち0%を下限にする
                wave.zoneMax = 100;         // ０－１００％のうち１００％を上限にする
                wave.format = DigitFormat.Digit;   // 通常表示
                wave.meterType = MeterType.CH;   // 単位表示
                // Color and Y-axis number depend on the position inside the group, so the n-th
                // wave of every group gets the same color and axis number.
                wave.color = GroupSetting.GetColor(waveIndex);  // 色
                wave.yAxis.no = (short)waveIndex;           // 軸番号
                wave.yAxis.type = AxisType.Wave;        // 波形
                wave.yAxis.titleMode = TitleMode.Manual; // 指定したテキスト
                wave.yAxis.title = "";                  // データ名
                // Trip slots 0 and 1 are the upper and lower limits at the channel's max and min,
                // switched on or off by useTrip. Slots 2 and 3 get the same values but stay off.
                wave.yAxis.tripUse[0] = useTrip;              // 上トリップ使用
                wave.yAxis.tripValue[0] = ch.max;             // 上トリップ値
                wave.yAxis.tripColor[0] = GroupSetting.GetColor(0);   // 色
                wave.yAxis.tripUse[1] = useTrip;              // 下トリップ使用
                wave.yAxis.tripValue[1] = ch.min;             // 下トリップ値
                wave.yAxis.tripColor[1] = GroupSetting.GetColor(1);   // 色
                wave.yAxis.tripUse[2] = false;              // 上指示
                wave.yAxis.tripValue[2] = ch.max;
                wave.yAxis.tripColor[2] = GroupSetting.GetColor(2);   // 色
                wave.yAxis.tripUse[3] = false;              // 下指示
                wave.yAxis.tripValue[3] = ch.min;
                wave.yAxis.tripColor[3] = GroupSetting.GetColor(3);   // 色
                wave.yAxis.frontChNo = -1;
                wave.yAxis.gridUse = false;              // 指定幅は使用しない
                wave.yAxis.gridValue = 1;
            }
        }
        /// <summary>
        /// タグリストから波形観測設定にグループ登録する
        /// </summary>
        /// <param name="setting">波形観測設定</param>
        /// <param name="tags">タグリスト</param>
        /// <param name="maxTagNum">最大タグ数</param>
        /// <param name="tagNumPerGroup">あるグループに登録するタグ数の最大</param>
        /// <param name="labelMode">ラベル表示モード</param>
        /// <param name="relativeTime">相対時刻表示にするならtrue。既定値はfalse。</param>
        public static void ConstructDisplaySetting(DisplaySetting setting, List<TagInfo> tags, int maxTagNum = 2000, int tagNumPerGroup = 50, LabelMode labelMode = LabelMode.LogicalChNoTagName, bool relativeTime = false)
        {
            // Uses the same layout as the provider overload, but the tags come from a plain list,
            // such as the concatenation built for several providers.
            setting.Initialize();
            setting.labelMode = labelMode;
            setting.timeMode = relativeTime ? TimeMode.Relative : TimeMode.Real;

            // タグ登録を開始
            for (int i = 0, n = tags.Count; i < n && i < maxTagNum; i++)
            {
                // Same row-by-row placement: with the default 50, tag 50 starts group 1 at wave 0.
                int groupIndex = i / tagNumPerGroup;
                int waveIndex = i - (i / tagNumPerGroup) * tagNumPerGroup;

                // グループ数を越えたので処理終了
                if (groupIndex >= setting.groups.Length)
                {
                    break;
                }

                // グループを登録する
                var group = setting.groups[groupIndex];
                group.use = true;
                group.groupName = MakeGroupNameString(groupIndex);     // グループ名を設定
                group.zoneMode = 1;      // 塗りつぶし表示
                group.dataPerLine = 1;   // 1Dataを1Lineで表示
                group.cursorA = -1;      // カーソルA初期化
                group.cursorB = -1;      // カーソルB初期化
                group.viewStartDataNo = 0;   // 表示開始Data初期化

                // タグを登録する
                var ch = tags[i].channelInfo;
                var wave = group.waves[waveIndex];
                wave.logicalChNo = ch.no;     // 論理ch番号
                wave.use = true;              // 使用
                wave.scaleMin = ch.min;       // 下限
                wave.scaleMax = ch.max;       // 上限
                wave.zoneMin = 0;           // 0-100%のうち0%を下限にする
                wave.zoneMax = 100;         // ０－１００％のうち１００％を上限にする
                wave.format = DigitFormat.Digit;   // 通常表示
                wave.meterType = MeterType.CH;   // 単位表示
                wave.color = GroupSetting.GetColor(waveIndex);  // 色
                wave.yAxis.no = (short)waveIndex;           // 軸番号
                wave.yAxis.type = AxisType.Wave;        // 波形
                wave.yAxis.titleMode = TitleMode.Manual; // 指定したテキスト
                wave.yAxis.title = "";                  // データ名
                // This overload has no useTrip parameter, so both trips are fixed on here.
                wave.yAxis.tripUse[0] = true;              // 上トリップ使用
                wave.yAxis.tripValue[0] = ch.max;             // 上トリップ値
                wave.yAxis.tripColor[0] = GroupSetting.GetColor(0);   // 色
                wave.yAxis.tripUse[1] = true;              // 下トリップ使用
                wave.yAxis.tripValue[1] = ch.min;             // 下トリップ値
                wave.yAxis.tripColor[1] = GroupSetting.GetColor(1);   // 色
                wave.yAxis.tripUse[2] = false;              // 上指示
                wave.yAxis.tripValue[2] = ch.max;
                wave.yAxis.tripColor[2] = GroupSetting.GetColor(2);   // 色
                wave.yAxis.tripUse[3] = false;              // 下指示
                wave.yAxis.tripValue[3] = ch.min;
                wave.yAxis.tripColor[3] = GroupSetting.GetColor(3);   // 色
                wave.yAxis.frontChNo = -1;
                wave.yAxis.gridUse = false;              // 指定幅は使用しない
                wave.yAxis.gridValue = 1;
            }
        }
        /// <summary>
        /// 指定のプロバイダの登録データ構成と非互換がある設定の場合、互換性の合う設定に修正する
        /// </summary>
        public static void CheckDisplaySetting(IDataProvider provider, DisplaySetting setting)
        {
            // チャンネル番号だけ手軽にストンと探す！
            var tagsByChNo = new Dictionary<long, TagInfo>();
            for(int i=0; i<provider.TagNum; i++)
            {
                // The map is keyed by channel number. When two tags share a number, the later tag
                // overwrites the earlier one, whereas GetProviderTag returns the first.
                tagsByChNo[provider.Tags[i].channelInfo.no] = provider.Tags[i];
            }

            // Every slot is looked up in the map. A slot already cleared to channel -1 is cleared
            // again unless some tag has number -1.
            for (int groupNo = 0; groupNo < setting.groups.Length; groupNo++)
            {
                // グループに登録されているチャンネルが見つからなければ削除
                bool usedGroup = false;
                for (int waveNo = 0; waveNo < setting.groups[groupNo].waves.Length; waveNo++)
                {
                    var wave = setting.groups[groupNo].waves[waveNo];
                    TagInfo foundTag = null;

                    // TryGetValue leaves foundTag null when the channel is unknown, and that null
                    // drives the clearing below.
                    tagsByChNo.TryGetValue(wave.logicalChNo, out foundTag);

                    if (foundTag == null)
                    {
                        // Clearing sets channel -1, the same marker that the Add and Reconstruct
                        // methods treat as an empty slot when they search for the last registered
                        // wave.
                        wave.logicalChNo = -1;
                        wave.use = false;
                    }

                    // A group counts as used only if at least one found wave is still switched on.
                    if (foundTag != null && wave.use)
                    {
                        usedGroup = true;
                    }
                }

                // 使用されているチャンネルがあるかどうかでグループの使用を決める
                setting.groups[groupNo].use = usedGroup;
            }
        }
        /// <summary>
        /// 指定のプロバイダ複数の登録データ構成と非互換がある設定の場合、互換性の合う設定に修正する
        /// </summary>
        public static void CheckDisplaySetting(List<IDataProvider> providers, List<DisplaySetting> settings)
        {
            // If either list is null the call does nothing, and the caller's settings list is left
            // as it was.
            if (providers != null && settings != null)
            {
                // 設定を結合する
                var mergedSetting = MergeDisplaySetting(settings);

                // 今回このプロバイダ登録されてなかったら削除する
                // ということをしていきます
                for (int groupNo = 0; groupNo < mergedSetting.groups.Length; ++groupNo)
                {
                    // グループに登録されているチャンネルが見つからなければ削除
                    bool usedGroup = false;
                    // Same clearing rule as the single-provider overload, but a channel counts as
                    // found if any provider in the list has it, searched in list order.
                    for (int waveNo = 0; waveNo < mergedSetting.groups[groupNo].waves.Length; ++waveNo)
                    {
                        var wave = mergedSetting.groups[groupNo].waves[waveNo];
                        // Each slot is found by a linear search through every provider's tags, so
                        // the cost grows with slots times total tags.
                        var foundTag = GetProviderTag(providers, wave.logicalChNo);

                        if (foundTag == null)
                        {
                            wave.logicalChNo = -1;
                            wave.use = false;
                        }

                        // A slot marks its group as used only when its channel exists and the slot
                        // is switched on; a found but hidden slot does not count.
                        if (foundTag != null && wave.use)
                        {
                            usedGroup = true;
                        }
                    }

                    // 使用されているチャンネルがあるかどうかでグループの使用を決める
                    mergedSetting.groups[groupNo].use = usedGroup;
                }

                // 見終わったら設定はクリアします
                settings.Clear();

                // プロバイダごとに設定を復元する
                for (int i = 0; i < providers.Count; i++)
                {
                    // The merge happens before the list is cleared because MergeDisplaySetting
                    // reads the old entries. Afterwards the list holds exactly one setting per
                    // provider, in provider order. Each is a copy of the merged setting with the
                    // slots of other providers' channels switched off, whatever count the list
                    // held before.
                    settings.Add(ExtractDisplaySetting(providers[i], mergedSetting));
                }
            }
        }
        /// <summary>
        /// Scaleの下限上限を、プロバイダに基づいてやり直す
        /// </summary>
        public static void ResetDisplaySettingScale(List<IDataProvider> providers, DisplaySetting setting)
        {
            // Refreshes scales in place on the given setting. Found channels take the current min
            // and max from their tag, and slots without a provider tag are cleared.
            for (int groupNo = 0; groupNo < setting.groups.Length; ++groupNo)
            {
                // グループに登録されているチャンネルが見つからなければ削除
                bool usedGroup = false;
                for (int waveNo = 0; waveNo < setting.groups[groupNo].waves.Length; ++waveNo)
                {
                    var wave = setting.groups[groupNo].waves[waveNo];
                    var foundTag = GetProviderTag(providers, wave.logicalChNo);

                    if (foundTag != null)
                    {
                        // Only scaleMin and scaleMax are refreshed; trip values set at
                        // registration keep their old limits.
                        wave.scaleMin = foundTag.channelInfo.min;
                        wave.scaleMax = foundTag.channelInfo.max;
                    }
                    else
                    {
                        wave.logicalChNo = -1;
                        wave.use = false;
                    }

                    // Unlike CheckDisplaySetting, a group counts as used here whenever any of its
                    // channels is found, even if that wave is switched off.
                    if (foundTag != null)
                    {
                        usedGroup = true;
                    }
                }

                // 登録されているチャンネルがあるかどうかでグループの使用を決める
                setting.groups[groupNo].use = usedGroup;
            }
        }
        /// <summary>
        /// 指定のプロバイダから、指定の論理Chのタグ情報を探す
        /// </summary>
        /// <param name="provider">探す先のプロバイダ</param>
        /// <param name="chNo">探す論理Ch番号</param>
        /// <returns>見つかったタグ情報、もしくはnull。</returns>
        public static TagInfo GetProviderTag(IDataProvider provider, long chNo)
        {
            // Scans the tags in order and stops at the first match, so with duplicate channel
            // numbers the earliest tag wins. Returns null when nothing matches.
            TagInfo foundTag = null;

            // 今回のプロバイダに並んでいるタグを調べてください
            for (int i = 0; i < provider.TagNum; i++)
            {
                // もし見つかったらブレイクしてじゃん
                if (provider.Tags[i].channelInfo.no == chNo)
                {
                    foundTag = provider.Tags[i];
                    break;
                }
            }

            // 見た結果を返してじゃん
            return foundTag;
        }
        /// <summary>
        /// 指定のプロバイダから、指定の論理Chのタグ情報を探す
        /// </summary>
        /// <param name="providers">探す先のプロバイダのリスト</param>
        /// <param name="chNo">探す論理Ch番号</param>
        /// <returns>見つかったタグ情報、もしくはnull。</returns>
        public static TagInfo GetProviderTag(List<IDataProvider> providers, long chNo)
        {
            // Providers are asked in list order and the first hit wins. The break sits at the top
            // of the loop, so it fires at the start of the iteration after the match. An empty
            // list returns null.
            TagInfo foundTag = null;

            // 今回のプロバイダに並んでいるタグを調べてください
            for (int i = 0; i < providers.Count; i++)
            {
                // 見つかったら終わりじゃん
                if (foundTag != null)
                {
                    break;
                }

                // 見つからなかったら探せ
                foundTag = GetProviderTag(providers[i], chNo);
            }

            // 見た結果を返して終わり
            return foundTag;
        }
        /// <summary>
        /// タグリストから波形観測設定にグループ登録する
        /// </summary>
        /// <param name="provider">プロバイダ</param>
        /// <returns>構築された波形観測設定</returns>
        public static DisplaySetting ConstructDisplaySetting(IDataProvider provider, int maxTagNum = 2000, int tagNumPerGroup = 50, LabelMode labelMode = LabelMode.LogicalChNoTagName, bool relativeTime = false, bool useTrip = true)
        {
            // The capacity is 50 groups of 50 waves, or of tagNumPerGroup waves when that is more.
            // Tags beyond what tagNumPerGroup allows across 50 groups are not registered.
            var setting = new DisplaySetting(50, Math.Max(DataHelper.NUM_WavePerGroup, tagNumPerGroup));

            // Fills the new setting with the provider's tags, using the same placement as the
            // in-place overload.
            ConstructDisplaySetting(setting, provider, maxTagNum, tagNumPerGroup, labelMode, relativeTime, useTrip);

            return setting;
        }
        /// <summary>
        /// 登録タグ構成が変化したので、波形観測設定が不足していないかどうかを調べる
        /// </summary>
        /// <param name="providers">データプロバイダのリスト</param>
        /// <param name="displaySettings">データの波形観測設定</param>
        /// <returns>設定に不足がある場合Trueを返す</returns>
        public static bool LackDisplaySetting(List<IDataProvider> providers, List<DisplaySetting> displaySettings)
        {
            // Starts as a lack when providers exist but there is no settings list.
            bool lack = false;

            // 設定が見つからなければ当然ないわね
            lack = providers != null && displaySettings == null;

            // データ数と、設定数が合わなければ不足しているわね
            if (lack == false)
            {
                // Having fewer settings than providers counts as a lack; having more does not.
                lack = displaySettings.Count < providers.Count;
            }

            // 設定に記録されているタグと、登録が不足してないかどうかっを、見ておきます
            if (lack == false)
            {
                bool usedGroupExist = false;

                // なんとなくよくわからないけど、この波形観測設定とデータプロバイダとの整合性を見てやるわね
                for (int i = 0; i < providers.Count; i++)
                {
                    // Each call merges, checks and rebuilds displaySettings in place, so after
                    // this loop the caller's list holds one setting per provider. The call repeats
                    // once per provider, each time on the list the previous call rebuilt.
                    DisplaySettingHelper.CheckDisplaySetting(providers, displaySettings);
                }

                // では使われているグループがあるかどうかを見てやるからな
                for (int dstno = 0; dstno < displaySettings.Count && usedGroupExist == false; dstno++)
                {
                    // The loop body is empty. The increment part reads the use flag of the current
                    // group before moving on, so the loops stop right after the first used group.
                    // With group 0 unused and group 1 used, it reads false at 0, reads true at 1,
                    // then exits.
                    for (int groupno = 0; groupno < displaySettings[dstno].groups.Length && usedGroupExist == false; usedGroupExist = displaySettings[dstno].groups[groupno].use, groupno++)
                    {
                    }
                }

                // The result is true when, after checking, no group in any setting is still in
                // use, for example when none of the stored channels exists in any provider.
                lack = !usedGroupExist;
            }

            return lack;
        }
        /// <summary>
        /// タグリストから波形観測設定にグループ登録する
        /// </summary>
        /// <param name="providers">データプロバイダのリスト</param>
        /// <param name="maxTagNum">最大登録数</param>
        /// <param name="tagNumPerGroup">1グループあたり最大</param>
        /// <param name="labelMode">ラベルの表示モード</param>
        /// <param name="relativeTime">相対時刻で表示するかどうか</param>
        /// <returns>構築された設定情報</returns>
        public static DisplaySetting ConstructDisplaySetting(List<IDataProvider> providers, int maxTagNum = 2000, int tagNumPerGroup = 50, LabelMode labelMode = LabelMode.LogicalChNoTagName, bool relativeTime = false)
        {
            // まずは設定の領域を作る
            var setting = new DisplaySetting(50, tagNumPerGroup);

            // 全プロバイダのタグをまとめるリスト
            List<TagInfo> containedTags = new List<TagInfo>();

            // 登録されている中を探します
            for (int provno = 0; provno < providers.Count; provno++)
            {
                // 見つけた要素ってことをまとめて登録するわよ
                containedTags = containedTags.Concat(providers[provno].Tags).ToList();
            }

            // 設定を作る処理に受け渡します
            ConstructDisplaySetting(setting, containedTags, maxTagNum, tagNumPerGroup, labelMode, relativeTime);

            // The tags of all providers are concatenated in list order before placement, so one
            // provider's tags can continue in the same group as the previous provider's. Capacity
            // is 50 groups of tagNumPerGroup waves.
            return setting;
        }
        /// <summary>
        /// 指定プロバイダに登録されているCH情報だけ、指定の波形観測設定を抽出する
        /// </summary>
        /// <param name="provider">データプロバイダ</param>
        /// <param name="srcSetting">元になる波形観測設定</param>
        /// <returns>指定したプロバイダにつながっているChだけの抽出された波形観測設定</returns>
        public static DisplaySetting ExtractDisplaySetting(IDataProvider provider, DisplaySetting srcSetting)
        {
            // サクッと設定を複製してパクってやるわよ
            var setting = Clone(srcSetting);

            // まずはグループ数と、波形の列数を見ちゃおうかしら。他と合わないと変だからね。
            var groupNum = setting.groups.Length;
            // The wave count of group 0 is used for every group, so each group must have at least
            // that many slots.
            var waveNum = setting.groups[0].waves.Length;

            // 全ての波形を調べる
            for (int groupno = 0; groupno < groupNum; groupno++)
            {
                for (int waveno = 0; waveno < waveNum; waveno++)
                {
                    // Find runs immediately, so the lambda sees the current groupno and waveno.
                    var foundTag = provider.Tags.Find(
                        tag => { return tag.channelInfo.no == setting.groups[groupno].waves[waveno].logicalChNo; }
                        );

                    // もしも登録されたチャンネルじゃなかった場合、波形に設定されているチャンネルを消す
                    if (foundTag == null)
                    {
                        // Only use is switched off and the channel number stays. The slot is
                        // hidden, but the last-registered search of the Add and Reconstruct
                        // methods still treats it as occupied.
                        setting.groups[groupno].waves[waveno].use = false;
                    }
                }
            }

            return setting;
        }
        /// <summary>
        /// 複数の波形観測設定を結合して、登録されている情報をひとまとめにします。
        /// </summary>
        /// <param name="settings">波形観測設定</param>
        /// <returns>登録された波形観測設定の結合結果</returns>
        public static DisplaySetting MergeDisplaySetting(List<DisplaySetting> settings)
        {
            // Stays null for a null or empty list.
            DisplaySetting merged = null;

            if (settings != null && settings.Count > 0)
            {
                // まずは最初に登録されているヤツをコピーします
                merged = Clone(settings[0]);

                // 登録されてるグループをガチャガチャ見てあげるわよ
                for (int groupno = 0; groupno < merged.groups.Length; groupno++)
                {
                    // で、登録されている波形データをガチャガチャ見てあげるわよ
                    for (int waveno = 0; waveno < merged.groups[groupno].waves.Length; waveno++)
                    {
                        // データプロバイダから登録されている波形データを見つけて、登録してやります。
                        for (int provno = 0; provno < settings.Count; provno++)
                        {
                            // For each slot position, the first setting in list order that uses
                            // that slot wins, and its wave is cloned into the result. If no
                            // setting uses the slot, it keeps settings[0]'s wave. Every setting
                            // must have at least as many groups and waves as settings[0].
                            if (settings[provno].groups[groupno].waves[waveno].use == true)
                            {
                                // A group's use flag is only ever raised here. A group that
                                // settings[0] marked used stays used even when no setting uses any
                                // of its waves. All group fields other than use come from
                                // settings[0].
                                merged.groups[groupno].use = true;
                                // The wave is cloned, so later clearing in the merged result
                                // cannot change the source setting.
                                merged.groups[groupno].waves[waveno] = Clone(settings[provno].groups[groupno].waves[waveno]);
                                break;
                            }
                        }
                    }
                }
            }

            return merged;
        }
        /// <summary>
        /// 指定した論理Chがタグに含まれているかどうか見ちゃう
        /// </summary>
        /// <param name="chNo">調べる論理Ch番号</param>
        /// <param name="provider">タグを持つデータプロバイダ</param>
        /// <param name="tagNum">調べるタグの数</param>
        /// <returns>含まれるならTrue、含まれないならFalse</returns>
        private static bool IsValidChannelNo(int chNo, IDataProvider provider, int tagNum)
        {
            bool isValid = false;

            // Searches only the first tagNum tags, and no more than the provider has.
            // AddNewTagToDisplaySetting passes startTagIndex, so a slot pointing at a channel
            // among the tags about to be appended is cleared rather than kept.
            for (int i = 0; i < tagNum && i < provider.TagNum && isValid == false; i++)
            {
                isValid = provider.Tags[i].channelInfo.no == chNo;
            }

            return isValid;
        }
        /// <summary>
        /// 波形観測設定にタグ情報を追加登録する
        /// </summary>
        /// <param name="setting">追加登録したい波形観測設定</param>
        /// <param name="provider">タグデータを持つデータプロバイダ</param>
        /// <param name="startTagIndex">最初に追加登録するタグのインデックス</param>
        public static void AddNewTagToDisplaySetting(DisplaySetting setting, IDataProvider provider, int startTagIndex, int maxTagNum = 2000, int tagNumPerGroup = 50, bool useTrip = true)
        {
            // 現在の登録チャンネル状態に不整合がある場合、整合するように登録を解除する
            for (int groupNo = 0; groupNo < setting.groups.Length; groupNo++)
            {
                // Slots whose channel is not among the provider's first startTagIndex tags are
                // cleared; empty slots with a negative channel are left alone.
                for (int waveNo = 0; waveNo < setting.groups[groupNo].waves.Length; waveNo++)
                {
                    var wave = setting.groups[groupNo].waves[waveNo];

                    if (wave.logicalChNo >= 0 && !IsValidChannelNo((int)wave.logicalChNo, provider, startTagIndex))
                    {
                        wave.logicalChNo = -1;
                        wave.use = false;
                    }
                }
            }

            // 最後に登録されたグループを探す
            int lastGroupIndex = -1;
            // Both indexes stay -1 when no slot has a channel number, which means nothing is
            // registered yet.
            int lastWaveIndex = -1;

            // Scans backwards from the last wave of the last group and stops at the first slot
            // with a non-negative channel. New tags therefore go after the highest registered
            // position, even when earlier slots are empty.
            for (int groupNo = setting.groups.Length - 1; groupNo >= 0 && lastGroupIndex < 0 && lastWaveIndex < 0; groupNo--)
            {
                for (int waveNo = setting.groups[groupNo].waves.Length - 1; waveNo >= 0 && lastGroupIndex < 0 && lastWaveIndex < 0; waveNo--)
                {
                    // 論理Ch番号が負かどうかで見る。負なら未登録なので。。
                    if (setting.groups[groupNo].waves[waveNo].logicalChNo >= 0)
                    {
                        lastGroupIndex = groupNo;
                        lastWaveIndex = waveNo;
                    }
                }
            }

            // グループのコピー用に使う。このグループの内容をコピーしなさい。
            // With no registered wave, appending starts at wave 0 of group 0. The source is then a
            // copy of group 0, so group 0 also gets its first-use settings below.
            var srcGroup = lastGroupIndex < 0 ? Clone(setting.groups[0]) : setting.groups[lastGroupIndex];
            // Group -1 becomes 0 here, while lastWaveIndex stays -1 so that the step below turns
            // it into 0.
            lastGroupIndex = Math.Max(lastGroupIndex, 0);

            // 次に追加するグループと波形観測情報
            if (lastWaveIndex >= tagNumPerGroup - 1)
            {
                // 波形観測情報を全部登録したので次のグループを使う
                lastGroupIndex++;
                // With tagNumPerGroup 50, a last wave at slot 49 of group 3 sends new tags to slot
                // 0 of group 4. A last wave at slot 10 continues at slot 11 of the same group.
                lastWaveIndex = 0;
            }
            else
            {
                // 波形観測情報を登録する
                lastWaveIndex++;
            }

            // 登録可能ならば追加登録する
            if (lastGroupIndex < setting.groups.Length - 1 || (lastGroupIndex == setting.groups.Length - 1 && lastWaveIndex < setting.groups[0].waves.Length))
            {
                // タグ登録を開始
                for (int i = startTagIndex, n = provider.TagNum; i < n && i < maxTagNum; i++)
                {
                    // グループを登録する
                    var group = setting.groups[lastGroupIndex];

                    // 初回に執る措置
                    if (group != srcGroup)
                    {
                        // The reference comparison leaves the group that already held the last
                        // registered wave untouched. Every other group gets a fresh name, cleared
                        // cursors and start position, plus srcGroup's fill mode and lines per
                        // data. These fields are rewritten for each tag placed in such a group.
                        group.use = true;
                        group.groupName = MakeGroupNameString(lastGroupIndex);     // グループ名を設定
                        group.zoneMode = srcGroup.zoneMode;   // srcGroup：塗りつぶし表示の有無をコピーする
                        group.dataPerLine = srcGroup.dataPerLine;// srcGroup：1Dataが占める高さ（複数行）をコピーする
                        group.cursorA = -1;      // カーソルA初期化
                        group.cursorB = -1;      // カーソルB初期化
                        group.viewStartDataNo = 0;   // 表示開始Data初期化
                    }

                    // タグを登録する
                    var ch = provider.Tags[i].channelInfo;
                    // The loop index i is an absolute tag index, so maxTagNum caps the provider
                    // position, not the number of tags added. With startTagIndex 1990 and
                    // maxTagNum 2000, at most ten tags are appended.
                    var wave = group.waves[lastWaveIndex];
                    wave.logicalChNo = ch.no;     // 論理ch番号
                    wave.use = true;              // 使用
                    wave.scaleMin = ch.min;       // 下限
                    wave.scaleMax = ch.max;       // 上限
                    wave.zoneMin = 0;           // 0-100%のうち0%を下限にする
                    wave.zoneMax = 100;         // ０－１００％のうち１００％を上限にする
                    wave.format = DigitFormat.Digit;   // 通常表示
                    wave.meterType = MeterType.CH;   // 単位表示
                    // Color and axis number follow the slot position, matching what
                    // ConstructDisplaySetting gives the same slot.
                    wave.color = GroupSetting.GetColor(lastWaveIndex);  // 色
                    wave.yAxis.no = (short)lastWaveIndex;           // 軸番号
                    wave.yAxis.type = AxisType.Wave;        // 波形
                    wave.yAxis.titleMode = TitleMode.Manual; // 指定したテキスト
                    wave.yAxis.title = "";                  // データ名
                    wave.yAxis.tripUse[0] = useTrip;              // 上トリップ使用
                    wave.yAxis.tripValue[0] = ch.max;             // 上トリップ値
                    wave.yAxis.tripColor[0] = GroupSetting.GetColor(0);   // 色
                    wave.yAxis.tripUse[1] = useTrip;              // 下トリップ使用
                    wave.yAxis.tripValue[1] = ch.min;             // 下トリップ値
                    wave.yAxis.tripColor[1] = GroupSetting.GetColor(1);   // 色
                    wave.yAxis.tripUse[2] = false;              // 上指示
                    wave.yAxis.tripValue[2] = ch.max;
                    wave.yAxis.tripColor[2] = GroupSetting.GetColor(2);   // 色
                    wave.yAxis.tripUse[3] = false;              // 下指示
                    wave.yAxis.tripValue[3] = ch.min;
                    wave.yAxis.tripColor[3] = GroupSetting.GetColor(3);   // 色
                    wave.yAxis.frontChNo = -1;
                    wave.yAxis.gridUse = false;              // 指定幅は使用しない
                    wave.yAxis.gridValue = 1;

                    // Moves to the next slot; after tagNumPerGroup slots, the next tag starts a
                    // new group.
                    lastWaveIndex++;

                    // 次のグループに移るか判断する
                    if (lastWaveIndex >= tagNumPerGroup)
                    {
                        // With 50 per group, filling slot 49 sends the next tag to slot 0 of the
                        // following group.
                        lastGroupIndex++;
                        lastWaveIndex = 0;
                    }

                    // 終わっとく？
                    if (lastGroupIndex >= setting.groups.Length)
                    {
                        // Stops when the last group is full, so any remaining tags are not
                        // registered.
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Newの内容と現在登録済みの内容とを付き合わせてぐるんと再構築する
        /// ※既に登録済みのデータに追加登録する形にする。
        /// </summary>
        /// <param name="setting">波形観測設定</param>
        /// <param name="newProvider">新規登録情報を含むプロバイダ</param>
        /// <param name="oldProvider">以前登録されていた情報を含むプロバイダ</param>
        /// <param name="hideChNum">追加タグのうち、先頭から非表示にするCh数</param>
        /// <param name="maxTagNum">登録する最大Tag数</param>
        /// <param name="tagNumPerGroup">グループあたりに登録する最大Tag数</param>
        /// <param name="useTrip">トリップを使用する場合にはtrueを指定する</param>
        public static void ReconstructDisplaySetting(DisplaySetting setting, IDataProvider newProvider, IDataProvider oldProvider, int hideChNum = 0, int maxTagNum = 2000, int tagNumPerGroup = 50, bool useTrip = true)
        {
            // まず現在設定に登録されているチャンネル番号を精査し、ダメたら解除する
            for (int groupNo = 0; groupNo < setting.groups.Length; groupNo++)
            {
                // Unlike AddNewTagToDisplaySetting, slots are checked against every tag of
                // oldProvider, the provider holding the previously registered tags.
                for (int waveNo = 0; waveNo < setting.groups[groupNo].waves.Length; waveNo++)
                {
                    var wave = setting.groups[groupNo].waves[waveNo];

                    // この子のChに当たってなかったら解く、それすなわち解決なのです
                    if (wave.logicalChNo >= 0 && !IsValidChannelNo((int)wave.logicalChNo, oldProvider, oldProvider.TagNum))
                    {
                        wave.logicalChNo = -1;
                        wave.use = false;
                    }
                }
            }

            // 最後に登録されたグループを探す
            int lastGroupIndex = -1;
            int lastWaveIndex = -1;

            // 最後に登録されているところを探す
            for (int groupNo = setting.groups.Length - 1; groupNo >= 0 && lastGroupIndex < 0 && lastWaveIndex < 0; groupNo--)
            {
                // Uses the same backwards search for the last slot with a non-negative channel as
                // AddNewTagToDisplaySetting.
                for (int waveNo = setting.groups[groupNo].waves.Length - 1; waveNo >= 0 && lastGroupIndex < 0 && lastWaveIndex < 0; waveNo--)
                {
                    // 論理Ch番号が負かどうかで見る。負なら未登録なので。。
                    if (setting.groups[groupNo].waves[waveNo].logicalChNo >= 0)
                    {
                        lastGroupIndex = groupNo;
                        lastWaveIndex = waveNo;
                    }
                }
            }

            // グループのコピー用に使う。このグループの内容をコピーしなさい。
            // With no registered wave, appending starts at wave 0 of group 0. The source is then a
            // copy of group 0, so group 0 also gets its first-use settings below.
            var srcGroup = lastGroupIndex < 0 ? Clone(setting.groups[0]) : setting.groups[lastGroupIndex];
            lastGroupIndex = Math.Max(lastGroupIndex, 0);

            // 次に追加するグループと波形観測情報
            if (lastWaveIndex >= tagNumPerGroup - 1)
            {
                // 波形観測情報を全部登録したので次のグループを使う
                lastGroupIndex++;
                // Same next-position rule: a full last group moves appending to slot 0 of the next
                // group.
                lastWaveIndex = 0;
            }
            else
            {
                // 波形観測情報を登録する
                lastWaveIndex++;
            }

            // Counts added tags for the color choice. It restarts at 0 every hideChNum tags when
            // hideChNum is positive.
            int dispNo = 0;

            // 登録可能ならば追加登録する
            // lastGroupIndexが登録できるグループ数より小さいならば……
            // lastGroupIndexが最後のグループと等しいならば
            // lastWaveIndexが登録できる波形数より小さいならば
            if (lastGroupIndex < setting.groups.Length - 1 || (lastGroupIndex == setting.groups.Length - 1 && lastWaveIndex < setting.groups[0].waves.Length))
            {
                // タグ登録を開始：oldProvider.TagNumより前は既存の登録です
                for (int i = oldProvider.TagNum, n = newProvider.TagNum; i < n && i < maxTagNum; i++)
                {
                    // グループを登録する
                    var group = setting.groups[lastGroupIndex];

                    // 初回に執る措置
                    if (group != srcGroup)
                    {
                        // As in AddNewTagToDisplaySetting, only groups other than the one holding
                        // the last registered wave are renamed and reset.
                        group.use = true;
                        group.groupName = MakeGroupNameString(lastGroupIndex);     // グループ名を設定
                        group.zoneMode = srcGroup.zoneMode;   // srcGroup：塗りつぶし表示の有無をコピーする
                        group.dataPerLine = srcGroup.dataPerLine;// srcGroup：1Dataが占める高さ（複数行）をコピーする
                        group.cursorA = -1;      // カーソルA初期化
                        group.cursorB = -1;      // カーソルB初期化
                        group.viewStartDataNo = 0;   // 表示開始Data初期化
                    }

                    // タグを登録する
                    var ch = newProvider.Tags[i].channelInfo;
                    // New tags are taken from newProvider starting at position oldProvider.TagNum,
                    // so newProvider must list the old tags first. maxTagNum again caps that
                    // absolute position.
                    var wave = group.waves[lastWaveIndex];
                    wave.logicalChNo = ch.no;     // 論理ch番号
                    // The first hideChNum appended tags are registered but hidden. With hideChNum
                    // 2, the tags at offsets 0 and 1 get use false and those from offset 2 onward
                    // are shown. Hidden slots still keep their channel number.
                    wave.use = i - oldProvider.TagNum >= hideChNum;              // 使用
                    wave.scaleMin = ch.min;       // 下限
                    wave.scaleMax = ch.max;       // 上限
                    wave.zoneMin = 0;           // 0-100%のうち0%を下限にする
                    wave.zoneMax = 100;         // ０－１００％のうち１００％を上限にする
                    wave.format = DigitFormat.Digit;   // 通常表示
                    wave.meterType = MeterType.CH;   // 単位表示
                    // Here colors follow the count of added tags rather than the slot position.
                    wave.color = GroupSetting.GetColor(dispNo++);  // 色
                    // With hideChNum 3 the colors run 0, 1, 2, 0, 1, 2, so each batch of hideChNum
                    // tags repeats the same colors. With hideChNum 0 the count only grows.
                    if(hideChNum > 0 && dispNo >= hideChNum)
                    {
                        dispNo = 0;
                    }
                    wave.yAxis.no = (short)lastWaveIndex;           // 軸番号
                    wave.yAxis.type = AxisType.Wave;        // 波形
                    wave.yAxis.titleMode = TitleMode.Manual; // 指定したテキスト
                    wave.yAxis.title = "";                  // データ名
                    wave.yAxis.tripUse[0] = useTrip;              // 上トリップ使用
                    wave.yAxis.tripValue[0] = ch.max;             // 上トリップ値
                    wave.yAxis.tripColor[0] = GroupSetting.GetColor(0);   // 色
                    wave.yAxis.tripUse[1] = useTrip;              // 下トリップ使用
                    wave.yAxis.tripValue[1] = ch.min;             // 下トリップ値
                    wave.yAxis.tripColor[1] = GroupSetting.GetColor(1);   // 色
                    wave.yAxis.tripUse[2] = false;              // 上指示
                    wave.yAxis.tripValue[2] = ch.max;
                    wave.yAxis.tripColor[2] = GroupSetting.GetColor(2);   // 色
                    wave.yAxis.tripUse[3] = false;              // 下指示
                    wave.yAxis.tripValue[3] = ch.min;
                    wave.yAxis.tripColor[3] = GroupSetting.GetColor(3);   // 色
                    wave.yAxis.frontChNo = -1;
                    wave.yAxis.gridUse = false;              // 指定幅は使用しない
                    wave.yAxis.gridValue = 1;

                    // Slot and group advance exactly as in AddNewTagToDisplaySetting, stopping
                    // once the last group is full.
                    lastWaveIndex++;

                    // 次のグループに移るか判断する
                    if (lastWaveIndex >= tagNumPerGroup)
                    {
                        lastGroupIndex++;
                        lastWaveIndex = 0;
                    }

                    // 終わっとく？
                    if (lastGroupIndex >= setting.groups.Length)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// タグインデックスから、タグ名を取得する
        /// </summary>
        /// <param name="tagIndex">タグインデックス</param>
        /// <returns>タグ名</returns>
        public static string MakeTagIndexString(int tagIndex)
        {
            // Turns a zero-based index into a one-based name padded to at least four digits: 0
            // gives "Tag0001" and 12344 gives "Tag12345".
            return string.Format("Tag{0:0000}", tagIndex + 1);
        }
        /// <summary>
        /// グループインデックスから、グループ名を取得する
        /// </summary>
        /// <param name="groupIndex">グループインデックス</param>
        /// <returns>グループ名</returns>
        public static string MakeGroupNameString(int groupIndex)
        {
            // Turns a zero-based index into a one-based name padded to two digits: 0 gives "Group
            // 01" and 99 gives "Group 100".
            return string.Format("Group {0:00}", groupIndex + 1);
        }
        /// <summary>
        /// 波形観測設定のデータを、ディープコピーする
        /// </summary>
        /// <param name="setting">コピー元</param>
        /// <returns>コピー先</returns>
        public static DisplaySetting Clone(DisplaySetting setting)
        {
            // Group 0 must exist. The sizes read here only shape the constructor call, because the
            // groups array is replaced below with per-group clones that keep each source group's
            // own wave count.
            var groupNum = setting.groups.Length;
            var waveNum = setting.groups[0].waves.Length;

            var copy = new DisplaySetting(groupNum, waveNum);

            // Only the scalar fields listed here are copied; anything else on DisplaySetting keeps
            // the value the constructor gives it.
            copy.dimensionAutoConvert = setting.dimensionAutoConvert;

            copy.labelMode = setting.labelMode;

            copy.showAlarm = setting.showAlarm;

            copy.timeMode = setting.timeMode;

            copy.autoX = setting.autoX;

            copy.autoY = setting.autoY;

            copy.isLink = setting.isLink;

            copy.nextMarkNo = setting.nextMarkNo;

            // グループごとのクローンを作成する
            copy.groups = new GroupSetting[groupNum];
            for (int i = 0; i < groupNum; i++)
            {
                copy.groups[i] = Clone(setting.groups[i]);
            }

            // データマークのクローンを作成する
            CloneDataMarks(setting, copy);
            // Marks are copied after the groups through CloneDataMarks, which resets the copy's
            // marks before adding the source's.
            return copy;
        }
        /// <summary>
        /// 波形観測設定のデータマーク情報をクローンする
        /// </summary>
        /// <param name="src">このマークをコピーしてきます</param>
        /// <param name="dst">そしてここに作ります</param>
        public static void CloneDataMarks(DisplaySetting src, DisplaySetting dst)
        {
            // The destination's marks are reset first, so dst ends up with only src's marks even
            // if it had marks of its own. Each mark goes through AddMark rather than being
            // assigned into dataMarks directly.
            dst.ResetMarks();
            foreach (int markNo in src.dataMarks.Keys)
            {
                dst.AddMark(src.dataMarks[markNo]);
            }
        }
        /// <summary>
        /// 指定したグループに登録されたチャンネルのどれか一つでも使用するものがあるかどうか
        /// </summary>
        /// <param name="provider">参照するデータプロバイダ</param>
        /// <param name="setting">波形観測設定</param>
        /// <param name="groupNo">グループ番号</param>
        /// <returns>使用するチャンネルがあればtrue</returns>
        public static bool CheckGroupChannels(IDataProvider provider, DisplaySetting setting, int groupNo)
        {
            bool success = false;

            // あるにはあって何ならかにしらチャンネルを実際に登録しているならTrue
            var group = setting.groups[groupNo];

            // groupNo must be a valid group index. Returns true at the first wave that is switched
            // on and whose channel the provider lists; a switched-off wave never counts, even if
            // its channel exists.
            for (int i = 0; i < group.waves.Length; i++)
            {
                // プロバイダから登録チャンネルが見つかった場合
                if (group.waves[i].use && provider.Tags.Find(t => t.channelInfo.no == group.waves[i].logicalChNo) != null)
                {
                    success = true;
                    break;
                }
            }

            return success;
        }
        /// <summary>
        /// 波形観測設定のデータのグループの情報をディープコピーする
        /// </summary>
        /// <param name="group">コピー元のグループ</param>
        /// <returns>コピー先のグループ</returns>
        public static GroupSetting Clone(GroupSetting group)
        {
            // The constructor's wave array is replaced below, so the copy keeps the source's wave
            // count.
            int waveNum = group.waves.Length;
            var copy = new GroupSetting(waveNum);
            //波形枠情報
            copy.cursorA = group.cursorA;
            copy.cursorB = group.cursorB;
            copy.dataPerLine = group.dataPerLine;
            copy.groupName = group.groupName;
            copy.limitMode = group.limitMode;
            copy.lineWidth = group.lineWidth;
            copy.showCursorValue = group.showCursorValue;
            copy.use = group.use;
            copy.viewStartDataNo = group.viewStartDataNo;
            copy.zoneMode = group.zoneMode;
            // 波形ごとのクローンを作成する
            copy.waves = new WaveSetting[waveNum];
            for (int i = 0; i < waveNum; i++)
            {
                // Each wave is cloned, so the group copy shares no wave objects with the source.
                copy.waves[i] = Clone(group.waves[i]);
            }
            return copy;
        }
        /// <summary>
        /// 波形観測設定のデータの波形設定をディープコピーする
        /// </summary>
        /// <param name="wave">コピー元</param>
        /// <returns>コピー先</returns>
        public static WaveSetting Clone(WaveSetting wave)
        {
            var copy = new WaveSetting();
            // Value fields are copied directly. Color and Y axis are cloned, so edits to the copy
            // do not reach the source wave.
            copy.index = wave.index;
            copy.logicalChNo = wave.logicalChNo;
            copy.use = wave.use;
            copy.scaleMin = wave.scaleMin;
            copy.scaleMax = wave.scaleMax;
            copy.zoneMin = wave.zoneMin;
            copy.zoneMax = wave.zoneMax;
            copy.format = wave.format;
            copy.meterType = wave.meterType;
            copy.color = Clone(wave.color);
            copy.yAxis = Clone(wave.yAxis);
            return copy;
        }
        /// <summary>
        /// 波形観測設定のデータのY軸設定をディープコピーする
        /// </summary>
        /// <param name="axis">コピー元</param>
        /// <returns>コピー先</returns>
        public static YAxisSetting Clone(YAxisSetting axis)
        {
            var copy = new YAxisSetting();
            copy.no = axis.no;
            copy.mode = axis.mode;
            copy.type = axis.type;
            copy.titleMode = axis.titleMode;
            copy.title = axis.title;
            copy.frontChNo = axis.frontChNo;
            copy.gridUse = axis.gridUse;
            copy.gridValue = axis.gridValue;

            // トリップ値
            var len = axis.tripValue.Length;
            // All three trip arrays are sized by tripValue, so tripUse and tripColor must be at
            // least as long. Trip colors are cloned one by one.
            copy.tripUse = new bool[len];
            copy.tripValue = new double[len];
            copy.tripColor = new ColorValue[len];
            for (int i = 0; i < len; i++)
            {
                copy.tripUse[i] = axis.tripUse[i];
                copy.tripValue[i] = axis.tripValue[i];
                copy.tripColor[i] = Clone(axis.tripColor[i]);
            }
            return copy;
        }
        /// <summary>
        /// 波形観測設定のデータの色設定をディープコピーする
        /// </summary>
        /// <param name="color">色設定</param>
        /// <returns>コピー先</returns>
        public static ColorValue Clone(ColorValue color)
        {
            // Copies the four channels A, R, G and B into a new ColorValue.
            var copy = new ColorValue();
            copy.A = color.A;
            copy.R = color.R;
            copy.G = color.G;
            copy.B = color.B;
            return copy;
        }
    }
}
