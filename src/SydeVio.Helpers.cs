/*
 * Small helper types nested in the plugin class. Many capture an Index and an Owner and read one
 * slot of the owner's dashboard, dashboard2 or input-history arrays. They read on every call, so
 * they return current values rather than a snapshot. Others wrap a license check around a factory,
 * match opponents by position, build notifications, convert units, or expose ProfileInfo fields.
 * UpdateOfferJob waits until no game is running, then hands an update dialog to RunOnUiThread.
 * ConfigChangeHandler resets state only while its captured revision is still current.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using SimHub.Plugins;
using GameReaderCommon;
using Licensing;
using Resources;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2, IWPFSettings
    {
        /// <summary>
        /// Both methods test membership in ExcludedValues with exact double equality, so 0.1 + 0.2
        /// (0.30000000000000004) is not matched by a stored 0.3.
        /// </summary>
        private sealed class FrameContext
        {
            public HashSet<double> ExcludedValues;
            public Func<double, bool> ExcludedFilter;
            public Func<double, bool> IncludedFilter;

            internal bool IsOutsideSetFirst(double value)
            {
                return !ExcludedValues.Contains(value);
            }

            internal bool IsOutsideSetSecond(double value)
            {
                return !ExcludedValues.Contains(value);
            }
        }

        /// <summary>
        /// The Pro license check runs on every call and comes before Factory. Factory, and any side
        /// effect it has, runs only when that feature is present; otherwise Fallback is returned
        /// unchanged.
        /// </summary>
        private sealed class FeatureGate<T>
        {
            public Func<T> Factory;
            public T Fallback;

            internal T GetValue2()
            {
                if (!LicenseValidator.HasFeature(DalsaLor.Features.Pro))
                    return Fallback;
                return Factory();
            }
        }

        /// <summary>
        /// Owner.dashboard is dereferenced on each call, so a replaced dashboard is picked up and
        /// an Index out of range throws only when the name is read.
        /// </summary>
        private sealed class LineNameLookup
        {
            public int Index;
            public SydeVio Owner;

            internal string GetName()
            {
                return Owner.dashboard.SectorTexts[Index];
            }
        }

        /// <summary>
        /// All four getters use one Index across four parallel arrays, so that Index has to be
        /// valid in each of them.
        /// </summary>
        private sealed class SectorLookup
        {
            public int Index;
            public SydeVio Owner;

            internal string GetSourceName()
            {
                return Owner.dashboard.LineTexts[Index];
            }

            internal string GetSourceCode()
            {
                return Owner.dashboard.ColumnTexts[Index];
            }

            internal string GetSourceTag()
            {
                return Owner.dashboard.DefaultSectorTexts[Index];
            }

            internal bool IsSourceEnabled()
            {
                return Owner.dashboard.ActiveFlags[Index];
            }
        }

        /// <summary>
        /// Each getter indexes Slots[Index] afresh and returns one field of that element; nothing
        /// is cached between getters.
        /// </summary>
        private sealed class EntryDetailLookup
        {
            public int Index;
            public SydeVio Owner;

            internal bool IsFlagged()
            {
                return Owner.dashboard.Slots[Index].IsActive;
            }

            internal string GetHeader()
            {
                return Owner.dashboard.Slots[Index].Text1;
            }

            internal string GetSubtitle()
            {
                return Owner.dashboard.Slots[Index].Text2;
            }

            internal string GetDescription()
            {
                return Owner.dashboard.Slots[Index].Text3;
            }

            internal string GetFootnote()
            {
                return Owner.dashboard.Slots[Index].Text4;
            }

            internal string GetCaption()
            {
                return Owner.dashboard.Slots[Index].Style;
            }

            internal string GetHint()
            {
                return Owner.dashboard.Slots[Index].AltStyle;
            }

            internal bool IsActive()
            {
                return Owner.dashboard.Slots[Index].IsMarked;
            }
        }

        /// <summary>
        /// Reads four parallel row arrays at the same Index, the same arrays CornerBinder reads.
        /// </summary>
        private sealed class EntryTextLookup
        {
            public int Index;
            public SydeVio Owner;

            internal string GetEntryName()
            {
                return Owner.dashboard.RowLabels[Index];
            }

            internal string GetEntryCode()
            {
                return Owner.dashboard.RowValues[Index];
            }

            internal string GetEntryTag()
            {
                return Owner.dashboard.RowDefaults[Index];
            }

            internal string GetEntryExtra()
            {
                return Owner.dashboard.RowUnits[Index];
            }
        }

        /// <summary>
        /// IsReady reads the sample's IsActive flag; the min, max and unit come from Value1, Value2
        /// and Style of the same element.
        /// </summary>
        private sealed class RangeLookup
        {
            public int Index;
            public SydeVio Owner;

            internal bool IsReady()
            {
                return Owner.dashboard.Samples[Index].IsActive;
            }

            internal double GetMinValue()
            {
                return Owner.dashboard.Samples[Index].Value1;
            }

            internal double GetMaxValue()
            {
                return Owner.dashboard.Samples[Index].Value2;
            }

            internal string GetUnitLabel()
            {
                return Owner.dashboard.Samples[Index].Style;
            }
        }

        /// <summary>
        /// Reads throttleHistory, brakeHistory and absHistory at one shared Index; the title is
        /// chosen by the absHistory flag at that slot.
        /// </summary>
        private sealed class CountPairLookup
        {
            public int Index;
            public SydeVio Owner;

            internal int GetLeftValue()
            {
                return Owner.throttleHistory[Index];
            }

            internal int GetRightValue()
            {
                return Owner.brakeHistory[Index];
            }

            internal string GetTitleText()
            {
                if (!Owner.absHistory[Index])
                    return StringCache.GetString974();
                return StringCache.GetString1017();
            }
        }

        /// <summary>
        /// Compares raw position numbers: with Position 5, an opponent at 4 satisfies
        /// IsDirectlyBehind and one at 6 satisfies IsDirectlyAhead.
        /// </summary>
        private sealed class OpponentAdjacencyFilter
        {
            public int Position;

            internal bool IsDirectlyBehind(Opponent opponent)
            {
                return opponent.Position == Position - 1;
            }

            internal bool IsDirectlyAhead(Opponent opponent)
            {
                return opponent.Position == Position + 1;
            }
        }

        private sealed class OpponentPositionFilter
        {
            public int Position;

            internal bool IsAtPosition(Opponent opponent)
            {
                return opponent.Position == Position;
            }
        }

        /// <summary>
        /// HasFlagOrName is true when the bit is set or the name is listed. With Flags 0b0101 and
        /// bit 4 it is true whatever Names holds. Both name tests are ordinal and case-sensitive.
        /// </summary>
        private sealed class FlagContext
        {
            public PluginManager Manager;
            public uint Flags;
            public string[] Names;
            public string Target;
            public string[] Targets;

            internal bool HasFlagOrName(uint bit, string name)
            {
                return (Flags & bit) != 0 || Array.IndexOf(Names, name) >= 0;
            }

            internal bool MatchesTarget(string name)
            {
                return Target == name;
            }

            internal bool ContainsTarget(string name)
            {
                return Array.IndexOf(Targets, name) >= 0;
            }
        }

        /// <summary>
        /// Fields are set once and shared by all four builders; Priority rises from 1 to 3 and
        /// display time from 2 to 4 seconds across them.
        /// </summary>
        private sealed class MessageFactory
        {
            public StatusDataBase Status;
            public double Value;
            public string PositionText;
            public double Amount;

            internal Notification CreateBrakeBiasItem(string value)
            {
                // Detail shows the complement of BrakeBias, e.g. a bias of 56 gives 44, formatted
                // with the cached format and Culture.
                return new Notification { Priority = 1, Title = StringCache.GetString954(), Message = value, Detail = (100.0 - Status.BrakeBias).ToString(StringCache.GetString492(), Culture), Style = StringCache.GetString963(), DurationSeconds = 2.0 };
            }

            internal Notification CreateFuelItem(string value)
            {
                return new Notification { Priority = 2, Title = StringCache.GetString956(), Message = FormatLapTime(Value), Style = StringCache.GetString981(), DurationSeconds = 3.0 };
            }

            internal Notification CreatePositionItem(string value)
            {
                // When PositionText does not parse, before is 0, so gained is false for any
                // non-negative position. Otherwise, moving from 5 to 3 counts as gained and shows
                // 2.
                int.TryParse(PositionText, out int before);
                bool gained = Status.Position < before;
                return new Notification { Priority = 2, Title = StringCache.GetString958(), Message = StringCache.GetString971() + value, Detail = (gained ? StringCache.GetString978() : StringCache.GetString977()) + Math.Abs(before - Status.Position).ToString(Culture), Style = gained ? StringCache.GetString975() : StringCache.GetString974(), DurationSeconds = 3.0 };
            }

            internal Notification CreateLapItem(string value)
            {
                // Style switches at 2.0: an Amount of 1.5 takes the first style, while 2.0 and
                // above take the second.
                return new Notification { Priority = 3, Title = StringCache.GetString960(), Message = value, Detail = Amount.ToString(StringCache.GetString492(), Culture), Style = Amount < 2.0 ? StringCache.GetString974() : StringCache.GetString975(), DurationSeconds = 4.0 };
            }
        }

        /// <summary>
        /// Converts only when TemperatureUnit starts with the cached prefix; otherwise values pass
        /// through unchanged. Converting 212 to Celsius gives 100, and 100 back gives 212.
        /// </summary>
        private sealed class TemperatureConverter
        {
            public string TemperatureUnit;

            internal double ConvertToCelsius(double value)
            {
                if (!TemperatureUnit.StartsWith(StringCache.GetString1733()))
                    return value;
                return (value - 32.0) * 5.0 / 9.0;
            }

            internal double ConvertFromCelsius(double value)
            {
                if (!TemperatureUnit.StartsWith(StringCache.GetString1733()))
                    return value;
                return value * 9.0 / 5.0 + 32.0;
            }
        }

        /// <summary>
        /// Same gate as FeatureGate but checks the second license feature; Factory runs only when
        /// that feature is present.
        /// </summary>
        private sealed class FeatureGateSecondary<T>
        {
            public Func<T> Factory;
            public T Fallback;

            internal T GetValue3()
            {
                if (!LicenseValidator.HasFeature(DalsaLor.Features.Racelogic))
                    return Fallback;
                return Factory();
            }
        }

        /// <summary>
        /// Reads the same two arrays as the last two getters of SectorLookup.
        /// </summary>
        private sealed class SlotBinder
        {
            public int Index;
            public SydeVio Owner;

            internal string GetSourceTagText()
            {
                return Owner.dashboard.DefaultSectorTexts[Index];
            }

            internal bool IsSourceTagEnabled()
            {
                return Owner.dashboard.ActiveFlags[Index];
            }
        }

        private sealed class CornerBinder
        {
            public int Index;
            public SydeVio Owner;

            internal string GetRecordName()
            {
                return Owner.dashboard.RowLabels[Index];
            }

            internal string GetRecordCode()
            {
                return Owner.dashboard.RowValues[Index];
            }

            internal string GetRecordTag()
            {
                return Owner.dashboard.RowDefaults[Index];
            }

            internal string GetRecordExtra()
            {
                return Owner.dashboard.RowUnits[Index];
            }
        }

        /// <summary>
        /// Same reads as CountPairLookup: the three history arrays at one Index, with the title
        /// chosen by absHistory.
        /// </summary>
        private sealed class CountLookup
        {
            public int Index;
            public SydeVio Owner;

            internal int GetLeftCount()
            {
                return Owner.throttleHistory[Index];
            }

            internal int GetRightCount()
            {
                return Owner.brakeHistory[Index];
            }

            internal string GetTitleOrDefault()
            {
                if (!Owner.absHistory[Index])
                    return StringCache.GetString974();
                return StringCache.GetString1017();
            }
        }

        /// <summary>
        /// Like EntryDetailLookup but on dashboard2, whose slots expose IsEnabled and five text
        /// fields.
        /// </summary>
        private sealed class DetailTextLookup
        {
            public int Index;
            public SydeVio Owner;

            internal bool IsDetailActive()
            {
                return Owner.dashboard2.Slots[Index].IsEnabled;
            }

            internal string GetFirstText()
            {
                return Owner.dashboard2.Slots[Index].Label;
            }

            internal string GetSecondText()
            {
                return Owner.dashboard2.Slots[Index].Value;
            }

            internal string GetThirdText()
            {
                return Owner.dashboard2.Slots[Index].Unit;
            }

            internal string GetFourthText()
            {
                return Owner.dashboard2.Slots[Index].Format;
            }

            internal string GetFifthText()
            {
                return Owner.dashboard2.Slots[Index].DefaultText;
            }
        }

        private sealed class RangeDetailLookup
        {
            public int Index;
            public SydeVio Owner;

            internal bool IsReadyDetail()
            {
                return Owner.dashboard2.Samples[Index].IsActive;
            }

            internal double GetDetailMinValue()
            {
                return Owner.dashboard2.Samples[Index].Value1;
            }

            internal double GetDetailMaxValue()
            {
                return Owner.dashboard2.Samples[Index].Value2;
            }

            internal string GetDetailUnitLabel()
            {
                return Owner.dashboard2.Samples[Index].Style;
            }
        }

        /// <summary>
        /// Multiplies only when UseUsGallons is set, e.g. 50 litres becomes 13.2086; otherwise
        /// litres are returned as they are.
        /// </summary>
        private sealed class VolumeConverter
        {
            public bool UseUsGallons;

            internal double ConvertToGallons(double litres)
            {
                if (!UseUsGallons)
                    return litres;
                return litres * 0.264172;
            }
        }

        /// <summary>
        /// Each getter reads one field of Profile at call time, per the fixed mapping in the bodies
        /// below; for example, GetAuthor reads SubtitleText and GetUrl reads NoteText.
        /// </summary>
        private sealed class ProfileInfoAccessor
        {
            public ProfileInfo Profile;

            internal bool IsEnabled()
            {
                return Profile.IsVisible;
            }

            internal string GetTitle()
            {
                return Profile.TitleText;
            }

            internal string GetAuthor()
            {
                return Profile.SubtitleText;
            }

            internal string GetVersion()
            {
                return Profile.DescriptionText;
            }

            internal string GetUrl()
            {
                return Profile.NoteText;
            }

            internal string GetDescription()
            {
                return Profile.HintText;
            }

            internal string GetImagePath()
            {
                return Profile.WarningTitle;
            }

            internal string GetBuildName()
            {
                return Profile.WarningBody;
            }

            internal string GetChangeLog()
            {
                return Profile.ErrorText;
            }

            internal string GetNotes()
            {
                return Profile.ErrorTitle;
            }

            internal string GetCategory()
            {
                return Profile.ExtraText;
            }

            internal string GetChecksum()
            {
                return Profile.InfoText;
            }

            internal string GetSource()
            {
                return Profile.StatusText;
            }

            internal string GetOwnerName()
            {
                return Profile.PanelHeaderText;
            }

            internal string GetTag()
            {
                return Profile.CaptionText;
            }

            internal string GetLabel()
            {
                return Profile.LabelText;
            }

            internal string GetFooter()
            {
                return Profile.ValueText;
            }

            internal string GetSummary()
            {
                return Profile.UnitText;
            }
        }

        /// <summary>
        /// Goes through the accessor's Profile field to the same Index in Lines and Colors, so both
        /// lists need an element there.
        /// </summary>
        private sealed class ProfileItemIndex
        {
            public int Index;
            public ProfileInfoAccessor Profile;

            internal string GetNameItem()
            {
                return Profile.Profile.Lines[Index];
            }

            internal string GetCodeItem()
            {
                return Profile.Profile.Colors[Index];
            }
        }

        private sealed class UpdateOfferJob
        {
            public SydeVio Owner;
            public string Version;
            public string ReleaseNotes;
            public Action OnDone;

            /// <summary>
            /// Blocks its thread until Owner.gameRunning reads false. Until then, the only work is
            /// a five-second sleep on each pass.
            /// </summary>
            internal void OfferWhenIdle()
            {
                while (Owner.gameRunning)
                {
                    Thread.Sleep(5000);
                }
                // The version is recorded before the queued flag is cleared. Interlocked.Exchange
                // makes the reset atomic for other threads that use Interlocked on the same field.
                Owner.offeredUpdateVersion = Version;
                Interlocked.Exchange(ref Owner.updateOfferQueued, 0);
                log.Info(StringCache.GetProfileReadyLogPrefix() + Version + StringCache.GetProfileReadyLogSuffix());
                // The first call stores ShowUpdateDialog in OnDone, so later runs reuse that
                // delegate; a preset OnDone replaces the dialog entirely.
                RunOnUiThread(OnDone ?? (OnDone = ShowUpdateDialog));
            }

            internal void ShowUpdateDialog()
            {
                // Passes Owner.StartUpdateAsync as the confirm callback, which DialogFactory calls
                // only after its window closes.
                DialogFactory.ShowUpdateDialog(Version, ReleaseNotes, Owner.StartUpdateAsync);
            }
        }

        private sealed class ConfigChangeHandler
        {
            public SydeVio Owner;
            public int ExpectedRevision;

            /// <summary>
            /// The object parameter fits the System.Threading TimerCallback shape and is ignored.
            /// </summary>
            internal void OnStateCheck(object state)
            {
                lock (Owner.stateLock)
                {
                    // Only the revision check is under stateLock. If commandSequence no longer
                    // equals ExpectedRevision, the call does nothing.
                    if (Owner.commandSequence != ExpectedRevision)
                        return;
                }
                // The cache reset and property clearing run outside the lock, in this order.
                Owner.ResetCache();
                Owner.ClearPluginProperties(Owner.PluginManager);
            }
        }

        private sealed partial class DelegateCache
        {
            /// <summary>
            /// A single shared instance; each member re-queries LicenseValidator on every call, so
            /// results follow the current license state.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsFeatureOneActive() => LicenseValidator.HasFeature(DalsaLor.Features.Pro);

            internal bool IsFeatureTwoOn() => LicenseValidator.HasFeature(DalsaLor.Features.Racelogic);

            internal string GetErrorMessage() => LicenseValidator.Current.Message;
        }

        /// <summary>
        /// Field order and widths match the Win32 KEYBDINPUT structure, and a C# struct keeps
        /// sequential layout by default, so reordering fields changes the memory layout.
        /// </summary>
        private struct KeyboardInputData
        {
            public ushort VirtualKey;
            public ushort ScanCode;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        private struct InputEvent
        {
            public uint Type;
            public KeyboardInputData Keyboard;
            public int Left;
            public int Top;
        }

        private struct GearProfile
        {
            public string[] Names;
            public string Primary;
            public string[] Extras;
        }

        private struct SettingsHolder
        {
            public DalsaLorSettings Settings;
        }

        private struct DisplayContext
        {
            public int Count;
            public int Width;
            public int Limit;
            public Dictionary<char, string[]> Lookup;
        }

        private struct ItemList
        {
            public string[] Items;
        }
    }
}
