// Stand-in for SimHub's game data types (GameReaderCommon): the frame the host hands a data plugin each update,
// with only the members this plugin reads, typed as it reads them. Not SimHub's code.
using System;
using System.Collections.Generic;

namespace GameReaderCommon
{
    public class GameData
    {
        public bool GameRunning { get; set; }
        public StatusDataBase NewData { get; set; }
    }

    public class Opponent
    {
        public string Name { get; set; }
        public string ShortName { get; set; }
        public string CarNumber { get; set; }
        public string CarClassColor { get; set; }
        public int Position { get; set; }
        public bool IsPlayer { get; set; }
        public bool IsCarInPit { get; set; }
        public bool IsCarInPitLane { get; set; }
        public int? LapsToLeader { get; set; }
        public double? GaptoLeader { get; set; }
        public double? GaptoPlayer { get; set; }
        public double? TrackPositionPercentToPlayer { get; set; }
        public TimeSpan BestLapTime { get; set; }
        public double[] Coordinates { get; set; }
        public System.Drawing.PointF? RelativeCoordinatesToPlayer { get; set; }
    }

    public class StatusDataBase
    {
        public string SessionTypeName { get; set; }
        public string CarModel { get; set; }
        public string TrackName { get; set; }
        public string FuelUnit { get; set; }
        public string TemperatureUnit { get; set; }
        public string TyrePressureUnit { get; set; }
        public string SpeedLocalUnit { get; set; }
        public string Flag_Name { get; set; }
        public int Flag_Checkered { get; set; }
        public int Flag_Black { get; set; }
        public int Flag_Orange { get; set; }
        public int Flag_Yellow { get; set; }
        public int Flag_Blue { get; set; }
        public int Flag_White { get; set; }
        public int Flag_Green { get; set; }
        public int PitLimiterOn { get; set; }
        public int IsInPitLane { get; set; }
        public int CarSettings_FuelAlertActive { get; set; }
        public double? PitLimiterSpeed { get; set; }
        public double SpeedLocal { get; set; }
        public string Gear { get; set; }
        public double TCLevel { get; set; }
        public double ABSLevel { get; set; }
        public double EngineMap { get; set; }
        public double BrakeBias { get; set; }
        public int TCActive { get; set; }
        public int ABSActive { get; set; }
        public int DRSEnabled { get; set; }
        public int DRSAvailable { get; set; }
        public double Rpms { get; set; }
        public double CarSettings_CurrentDisplayedRPMPercent { get; set; }
        public double CarSettings_RedLineRPM { get; set; }
        public TimeSpan BestLapTime { get; set; }
        public TimeSpan CurrentLapTime { get; set; }
        public TimeSpan LastLapTime { get; set; }
        public TimeSpan SessionTimeLeft { get; set; }
        public TimeSpan? Sector1LastLapTime { get; set; }
        public TimeSpan? Sector2LastLapTime { get; set; }
        public TimeSpan? Sector3LastLapTime { get; set; }
        public TimeSpan? Sector1BestLapTime { get; set; }
        public TimeSpan? Sector2BestLapTime { get; set; }
        public TimeSpan? Sector3BestLapTime { get; set; }
        public TimeSpan? Sector1BestTime { get; set; }
        public TimeSpan? Sector2BestTime { get; set; }
        public TimeSpan? Sector3BestTime { get; set; }
        public int CurrentSectorIndex { get; set; }
        public int Position { get; set; }
        public int OpponentsCount { get; set; }
        public int TotalLaps { get; set; }
        public int CurrentLap { get; set; }
        public double Fuel { get; set; }
        public double AirTemperature { get; set; }
        public double RoadTemperature { get; set; }
        public double Throttle { get; set; }
        public double Brake { get; set; }
        public double Clutch { get; set; }
        public double TrackLength { get; set; }
        public double ReportedTrackLength { get; set; }
        public double TyreTemperatureFrontLeft { get; set; }
        public double TyreTemperatureFrontRight { get; set; }
        public double TyreTemperatureRearLeft { get; set; }
        public double TyreTemperatureRearRight { get; set; }
        public double TyrePressureFrontLeft { get; set; }
        public double TyrePressureFrontRight { get; set; }
        public double TyrePressureRearLeft { get; set; }
        public double TyrePressureRearRight { get; set; }
        public int SpotterCarLeft { get; set; }
        public int SpotterCarRight { get; set; }
        public List<Opponent> Opponents { get; set; } = new List<Opponent>();

        // The game's own telemetry object, for fields SimHub does not normalise (iRacing's SessionFlags and the like).
        public object RawData { get; set; }
        public object GetRawDataObject() => RawData;
    }
}
