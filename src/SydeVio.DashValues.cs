/*
 * Exposes dashboard values to the rest of the plugin through small getters. The getters read
 * fields of two objects, dashboard and dashboard2, whose member names match DashboardState and
 * DashboardView declared below. Besides the getters there is one number formatter and a background
 * notice routine. The nested classes are plain mutable holders: DashboardState and DashboardView
 * fill their strings from StringCache when constructed and pre-allocate fixed-size arrays of rows,
 * slots and graph markers, so callers index into existing entries rather than growing collections.
 * DashboardState.ResetState clears flags and deactivates rows and markers without reallocating
 * them, and ShowNoticeWhenIdle blocks its own thread until gameRunning turns false before handing
 * a dialog to RunOnUiThread.
 */
using System;
using System.Linq;
using System.Threading;
using Licensing;
using Resources;
using SimHub.Plugins;
using DalsaLor;

namespace SydeVio
{
    public partial class SydeVio : IPlugin, IDataPlugin, IWPFSettingsV2
    {
        /// <summary>
        /// Chooses between two format strings by magnitude: values of 100 or more use
        /// StringCache.GetString494, and every other value uses GetString492, both formatted with
        /// Culture. For example, 99.9 and 100.0 take different formats. Any negative number, such
        /// as -250, takes the second format, and so does NaN, because NaN &gt;= 100.0 is false.
        /// Being internal static, it needs no plugin instance.
        /// </summary>
        internal static string FormatNumber(double value)
        {
            return value.ToString(value >= 100.0 ? StringCache.GetString494() : StringCache.GetString492(), Culture);
        }

        /// <summary>
        /// Each getter from here on returns one field as it stands, with no conversion, caching or
        /// null check, so a caller always sees whatever was last written to dashboard or
        /// dashboard2.
        /// </summary>
        private double GetTopSpeed() => dashboard.SpeedValue;
        private bool IsRaceActive() => dashboard2.IsRaceActive;
        private string GetPrimaryLabel() => dashboard2.PrimaryLabel;
        private string GetSecondaryLabel() => dashboard2.SecondaryLabel;

        /// <summary>
        /// Both conditions must hold to get AlternateText: the licence must report
        /// Features.Racelogic and dashboard2.IsRaceActive must be true. With the feature present
        /// but no active race, or an active race without the feature, the result is
        /// dashboard.DefaultText. The licence check comes first, so IsRaceActive is not read when
        /// the feature is missing.
        /// </summary>
        private string GetDisplayText()
        {
            if (!LicenseValidator.HasFeature(Features.Racelogic) || !dashboard2.IsRaceActive)
            {
                return dashboard.DefaultText;
            }
            return dashboard2.AlternateText;
        }

        /// <summary>
        /// Unlike GetDisplayText, this getter and the ones after it apply no licence check and
        /// return their field directly.
        /// </summary>
        private string GetFlagText() => dashboard2.FlagText;
        private string GetSpotterText() => dashboard2.SpotterText;
        private string GetAlternateText() => dashboard2.AlternateText;
        private string GetWarningText() => dashboard2.WarningText;
        private string GetTrackText() => dashboard.TrackText;
        private string GetCarText() => dashboard2.CarText;
        private string GetRaceText() => dashboard.RaceText;
        private string GetGearText() => dashboard2.GearText;
        private string GetFuelText() => dashboard.FuelText;
        private string GetTyreText() => dashboard.TyreText;
        private string GetBrakeText() => dashboard.BrakeText;
        private double GetOilTemperature() => dashboard2.OilTemperature;
        private string GetTyreWarning() => dashboard2.TyreWarning;
        private string GetBrakeWarning() => dashboard2.BrakeWarning;
        private string GetEngineWarning() => dashboard2.EngineWarning;
        private string GetDamageWarning() => dashboard2.DamageWarning;
        private string GetPitText() => dashboard.PitText;
        private string GetPitLimitText() => dashboard.PitLimitText;
        private string GetLapText() => dashboard.LapText;
        private double GetWaterTemperature() => dashboard2.WaterTemperature;
        private string GetPositionText() => dashboard.PositionText;
        private bool IsPitLaneActive() => dashboard2.IsPitLaneActive;
        private string GetLeaderText() => dashboard.LeaderText;
        private string GetSecondLeaderText() => dashboard.SecondLeaderText;
        private string GetGapText() => dashboard.GapText;
        private string GetIntervalText() => dashboard.IntervalText;
        private string GetDeltaText() => dashboard.DeltaText;
        private string GetSectorText() => dashboard2.SectorText;
        private string GetSector2Text() => dashboard2.Sector2Text;
        private string GetSector3Text() => dashboard2.Sector3Text;
        private double GetFuelLevel() => dashboard2.FuelLevel;
        private string GetLastLapText() => dashboard2.LastLapText;
        private string GetRivalNameText() => dashboard.RivalName;
        private string GetRivalGapText() => dashboard.RivalGapText;
        private string GetRivalPositionText() => dashboard.RivalPositionText;
        private string GetRivalClassText() => dashboard.RivalClassText;
        private bool IsLeaderPresent() => dashboard.IsLeaderPresent;
        private bool IsSpotterActive() => dashboard.IsSpotterActive;
        private double GetMinSpeed() => dashboard.MinSpeed;
        private double GetMaxSpeed() => dashboard.MaxSpeed;
        private double GetAverageSpeed() => dashboard.AverageSpeed;
        private string GetTyreCompound() => dashboard2.TyreCompound;
        private string GetTyreWear() => dashboard2.TyreWear;
        private string GetTyreTemp() => dashboard2.TyreTemp;
        private string GetTyrePressure() => dashboard2.TyrePressure;
        private string GetBrakeTemp() => dashboard2.BrakeTemp;
        private string GetBrakePressure() => dashboard2.BrakePressure;
        private string GetEngineTemp() => dashboard2.EngineTemp;
        private string GetEngineOil() => dashboard2.EngineOil;
        private string GetBoostText() => dashboard2.BoostText;
        private string GetEnergyText() => dashboard2.EnergyText;
        private string GetRaceFlagText() => dashboard.RaceFlagText;
        private string GetSpotterFlagText() => dashboard.SpotterFlagText;
        private bool IsFlagShown() => dashboard.IsFlagShown;
        private bool IsSpotterHidden() => dashboard.IsSpotterHidden;
        private bool IsPitOpen() => dashboard.IsPitOpen;
        private string GetSessionTypeText() => dashboard.SessionTypeText;
        private string GetSessionTimeText() => dashboard.SessionTimeText;
        private bool IsSessionLive() => dashboard.IsSessionLive;
        private string GetWeatherText() => dashboard.WeatherText;
        private string GetTrackTempText() => dashboard.TrackTempText;
        private string GetAirTempText() => dashboard.HumidityText;

        /// <summary>
        /// Blocks the calling thread for at least 8 seconds, so it must not be run on the UI
        /// thread. After that first wait it polls gameRunning every 5 seconds, which means the
        /// notice appears up to 5 seconds after the flag turns false. If gameRunning is already
        /// false when the 8 seconds end, the dialog is requested at once. The dialog is passed to
        /// RunOnUiThread instead of being shown from this thread.
        /// </summary>
        private void ShowNoticeWhenIdle()
        {
            Thread.Sleep(8000);
            while (gameRunning)
            {
                Thread.Sleep(5000);
            }
            RunOnUiThread(() => DialogFactory.ShowNoticeDialog(StringCache.GetString549()));
        }

        /// <summary>
        /// Holds one notification's priority, texts, style, display duration in seconds and
        /// timestamp. It has no methods, so any ordering by Priority or expiry by DurationSeconds
        /// is done by the code that reads it.
        /// </summary>
        private sealed class Notification
        {
            public int Priority;
            public string Title;
            public string Message;
            public string Detail;
            public string Style;
            public double DurationSeconds;
            public long Timestamp;
        }

        /// <summary>
        /// Pairs a numeric value with the timestamp it was recorded at; it has no behaviour of its
        /// own.
        /// </summary>
        private sealed class OpponentState
        {
            public double Value;
            public long Timestamp;
        }

        /// <summary>
        /// A new row starts with IsActive, IsHighlighted and IsMarked all false, so it counts as
        /// inactive until code sets IsActive. Its four texts and two styles start from StringCache
        /// values.
        /// </summary>
        private sealed class OpponentRow
        {
            public bool IsActive;
            public bool IsHighlighted;
            public bool IsMarked;
            public string Text1 = StringCache.GetText62();
            public string Text2 = StringCache.GetText62();
            public string Text3 = StringCache.GetText62();
            public string Text4 = StringCache.GetText62();
            public string Style = StringCache.GetString986();
            public string AltStyle = StringCache.GetString988();
        }

        /// <summary>
        /// The four values start at 0 and the marker starts inactive; only Style gets a non-default
        /// initial value.
        /// </summary>
        private sealed class GraphMarker
        {
            public bool IsActive;
            public double Value1;
            public double Value2;
            public double Value3;
            public double Value4;
            public string Style = StringCache.GetString1034();
        }

        /// <summary>
        /// Mutable state for the dashboard, created with every string preset from StringCache and
        /// every array sized at construction. Code that indexes its arrays must stay within those
        /// fixed sizes: 15 sector texts, 3 line, column, default-sector and flag entries, 4 row
        /// entries, 9 opponent rows and 6 graph markers.
        /// </summary>
        private sealed class DashboardState
        {
            public bool IsRunning;
            public bool IsReady;
            public int SessionCount;
            public string DefaultText = StringCache.GetText62();
            public string PrimaryStatus = StringCache.GetText3();
            public string SecondaryStatus = StringCache.GetString889();
            public string HeaderText = StringCache.GetString892();
            public string FooterText = StringCache.GetString892();
            public string LeftText = StringCache.GetString892();
            public string RightText = StringCache.GetText62();
            public string TopText = StringCache.GetString892();
            public string BottomText = StringCache.GetString892();
            public bool HasFlag;
            public bool IsSpectating;
            public bool IsPaused;
            public bool IsFlagShown;
            public bool IsSpotterHidden;
            public bool IsPitOpen;
            public bool IsSessionLive;
            public bool IsRaceOver;
            public bool IsLeaderPresent;
            public bool IsSpotterActive;
            public bool IsCarOnTrack;
            public bool IsOnline;
            public int LapNumber;
            public int PositionNumber;
            public string SessionTypeText = StringCache.GetText62();
            public string SessionTimeText = StringCache.GetText62();
            public string TrackNameText = StringCache.GetText62();
            public string WeatherText = StringCache.GetText62();
            public string TrackTempText = StringCache.GetText62();
            public string AirTempText = StringCache.GetText62();
            public string HumidityText = StringCache.GetString892();
            public string PositionText = StringCache.GetText62();
            public string FlagLabel = StringCache.GetString963();
            public string LapText = StringCache.GetText62();
            public string PitText = StringCache.GetText62();
            public string PitLimitText = StringCache.GetText62();
            public string PitBoxText = StringCache.GetText62();
            /// <summary>
            /// Fifteen entries that all start as the same GetString968 value. Enumerable.Repeat
            /// shares one reference across them, which is harmless here because strings are
            /// immutable and an entry can only be replaced, not changed in place.
            /// </summary>
            public readonly string[] SectorTexts = Enumerable.Repeat(StringCache.GetString968(), 15).ToArray();
            public string TyreText = StringCache.GetText62();
            public string BrakeText = StringCache.GetString976();
            public string EngineText = StringCache.GetText62();
            public string DamageText = StringCache.GetString892();
            public string TrackText = StringCache.GetText62();
            public string RaceText = StringCache.GetText62();
            public string FuelText = StringCache.GetText62();
            public string OilText = StringCache.GetText62();
            public string WaterText = StringCache.GetText62();
            public string BoostText = StringCache.GetText62();
            /// <summary>
            /// Starts at 240.0, the same value as ScaleLimit further down; the two fields are set
            /// independently afterwards.
            /// </summary>
            public double Scale = 240.0;
            public double FuelAmount;
            /// <summary>
            /// readonly fixes only the array reference, so elements can still be replaced while the
            /// length stays at three.
            /// </summary>
            public readonly string[] LineTexts = { StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62() };
            public readonly string[] ColumnTexts = { StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62() };
            public readonly string[] DefaultSectorTexts = { StringCache.GetString982(), StringCache.GetString982(), StringCache.GetString982() };
            public readonly bool[] ActiveFlags = new bool[3];
            public string Label1 = StringCache.GetText62();
            public string Label2 = StringCache.GetText62();
            /// <summary>
            /// Range plus Select calls the constructor once per index, giving nine distinct rows.
            /// Enumerable.Repeat with a single new OpponentRow would instead put the same object in
            /// every slot, so a change to one row would show in all nine.
            /// </summary>
            public readonly OpponentRow[] Slots = Enumerable.Range(0, 9).Select(index => new OpponentRow()).ToArray();
            public readonly string[] RowLabels = { StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62() };
            public readonly string[] RowValues = { StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62() };
            public readonly string[] RowDefaults = { StringCache.GetString1013(), StringCache.GetString1013(), StringCache.GetString1013(), StringCache.GetString1013() };
            public readonly string[] RowUnits = { StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62(), StringCache.GetText62() };
            public string LeaderText = StringCache.GetText62();
            public string SecondLeaderText = StringCache.GetText62();
            public string GapText = StringCache.GetText62();
            public string IntervalText = StringCache.GetString963();
            public string DeltaText = StringCache.GetText62();
            public string RivalName = StringCache.GetText62();
            public string RivalGapText = StringCache.GetText62();
            public string RivalPositionText = StringCache.GetText62();
            public string RivalClassText = StringCache.GetText62();
            public string NotesText = StringCache.GetText62();
            public string MessageText = StringCache.GetText62();
            /// <summary>
            /// Six separate markers, built the same way as Slots so that each index has its own
            /// object.
            /// </summary>
            public readonly GraphMarker[] Samples = Enumerable.Range(0, 6).Select(index => new GraphMarker()).ToArray();
            public string RaceFlagText = StringCache.GetText62();
            public string SpotterFlagText = StringCache.GetText62();
            public string StatusText = StringCache.GetText62();
            public double MinSpeed;
            public double MaxSpeed;
            public double AverageSpeed;
            public double ScaleLimit = 240.0;
            public double SpeedValue;
            public string ExtraText1 = StringCache.GetText62();
            public string ExtraText2 = StringCache.GetText62();
            public string ExtraText3 = StringCache.GetText62();
            public string ExtraText4 = StringCache.GetText62();

            /// <summary>
            /// Clears readiness, pause and spectating, the five session flags, HasFlag and
            /// RightText, and restores both status strings to their construction values. It leaves
            /// IsRunning, SessionCount, the lap and position numbers, speeds, scales and most texts
            /// unchanged. Arrays are reused rather than rebuilt.
            /// </summary>
            public void ResetState()
            {
                IsReady = false;
                PrimaryStatus = StringCache.GetText3();
                SecondaryStatus = StringCache.GetString889();
                IsSpectating = false;
                IsPaused = false;
                RightText = StringCache.GetText62();
                HasFlag = false;
                // A chained assignment that sets all five flags to false in one statement.
                IsFlagShown = IsSpotterHidden = IsPitOpen = IsSessionLive = IsRaceOver = false;
                // Only IsActive is cleared, so each marker keeps its four values and style until
                // code overwrites them.
                foreach (GraphMarker marker in Samples)
                {
                    marker.IsActive = false;
                }
                // Rows are only deactivated; their texts and styles stay as they were.
                foreach (OpponentRow row in Slots)
                {
                    row.IsActive = false;
                }
            }
        }

        /// <summary>
        /// One configurable slot holding label, value, unit and format strings plus an enabled
        /// flag. A new slot starts disabled.
        /// </summary>
        private sealed class OpponentSlot
        {
            public bool IsEnabled;
            public string Label = StringCache.GetText62();
            public string Value = StringCache.GetText62();
            public string Unit = StringCache.GetText62();
            public string Format = StringCache.GetText62();
            public string DefaultText = StringCache.GetString892();
        }

        /// <summary>
        /// Second view of dashboard values, read through dashboard2 by most getters above. Its
        /// numeric fields start at 0 and its flags at false.
        /// </summary>
        private sealed class DashboardView
        {
            public bool IsRaceActive;
            public bool IsPitLaneActive;
            public double OilTemperature;
            public double WaterTemperature;
            public double FuelLevel;
            public string PrimaryLabel = StringCache.GetString1158();
            public string SecondaryLabel = StringCache.GetString1158();
            public string FlagText = StringCache.GetText62();
            public string SpotterText = StringCache.GetText62();
            public string AlternateText = StringCache.GetText62();
            public string WarningText = StringCache.GetText62();
            public string CarText = StringCache.GetText62();
            public string GearText = StringCache.GetString1164();
            public string TyreWarning = StringCache.GetText62();
            public string BrakeWarning = StringCache.GetText62();
            public string EngineWarning = StringCache.GetText62();
            public string DamageWarning = StringCache.GetString963();
            public string SectorText = StringCache.GetText62();
            public string Sector2Text = StringCache.GetText62();
            public string Sector3Text = StringCache.GetString963();
            public string LastLapText = StringCache.GetText62();
            public string TyreCompound = StringCache.GetText62();
            public string TyreWear = StringCache.GetText62();
            public string TyreTemp = StringCache.GetText62();
            public string TyrePressure = StringCache.GetText62();
            public string BrakeTemp = StringCache.GetText62();
            public string BrakePressure = StringCache.GetText62();
            public string EngineTemp = StringCache.GetText62();
            public string EngineOil = StringCache.GetText62();
            public string BoostText = StringCache.GetText62();
            public string EnergyText = StringCache.GetText62();
            /// <summary>
            /// Five slots, each its own instance. This array is separate from DashboardState.Slots,
            /// which holds nine OpponentRow objects.
            /// </summary>
            public readonly OpponentSlot[] Slots = Enumerable.Range(0, 5).Select(index => new OpponentSlot()).ToArray();
            /// <summary>
            /// Six markers that are separate objects from DashboardState.Samples, so changing one
            /// array does not affect the other.
            /// </summary>
            public readonly GraphMarker[] Samples = Enumerable.Range(0, 6).Select(index => new GraphMarker()).ToArray();
        }

        /// <summary>
        /// Holds a flag pair, a numeric threshold and a set of display strings preset from
        /// StringCache. There are no methods, so callers fill and read the fields directly.
        /// </summary>
        private sealed class ProfileInfo
        {
            public bool IsActive;
            public bool IsVisible;
            /// <summary>
            /// Starts as NaN, so any &lt;, &gt; or == comparison against it is false until a real
            /// number is stored.
            /// </summary>
            public double Threshold = double.NaN;
            public string TitleText = StringCache.GetString482();
            public string SubtitleText = StringCache.GetString1173();
            public string DescriptionText = StringCache.GetString482();
            public string NoteText = StringCache.GetString482();
            public string HintText = StringCache.GetString482();
            public string WarningTitle = StringCache.GetString1223();
            public string WarningBody = StringCache.GetString482();
            public string ErrorText = StringCache.GetString482();
            public string ErrorTitle = StringCache.GetString1243();
            public string ExtraText = StringCache.GetText62();
            public string InfoText = StringCache.GetString482();
            public string StatusText = StringCache.GetString482();
            public string PanelHeaderText = StringCache.GetString1225();
            public string CaptionText = StringCache.GetString963();
            public string LabelText = StringCache.GetString482();
            public string ValueText = StringCache.GetString1235();
            public string UnitText = StringCache.GetText62();
            /// <summary>
            /// Lines and Colors both hold four entries and are readonly references, so code indexes
            /// them from 0 to 3 and replaces elements rather than resizing.
            /// </summary>
            public readonly string[] Lines = { StringCache.GetString482(), StringCache.GetString482(), StringCache.GetString482(), StringCache.GetString482() };
            public readonly string[] Colors = { StringCache.GetString1013(), StringCache.GetString1013(), StringCache.GetString1013(), StringCache.GetString1013() };
        }
    }
}
