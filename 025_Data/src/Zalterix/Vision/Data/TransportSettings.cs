/*
 * Defines enums for the transport's type, motor side, home side, limit switch kind and home
 * direction, plus a settings class holding length, motion, current, step and web-offset values.
 * Equals compares only the fields relevant to the shared Type: the Parker type checks limit
 * switch, home direction, velocity, accelerations and currents, while the other types check step
 * rates and the home-calibration interval. Length, sides and the home-to-web offsets and margins
 * are compared for every type.
 */
using System;

namespace Zalterix.Vision.Data
{
    public enum TransportType
    {
        Parker, 
        Zalterix,
        BiDirectional
    }
    public enum TransportMotorSide
    {
        Gear,
        Operator
    }

    public enum TransportHomeSide
    {
        Motor,
        Far
    }

    public enum TransportLimitSwitchType
    {
        PNP,
        NPN
    }
    public enum TransportHomeDir
    {
        Positive,
        Negative
    }

    public class TransportSettings
    {
        public double Length_mm;
        public TransportMotorSide MotorSide;
        public TransportHomeSide HomeSide;
        public TransportType Type;

        public uint StepRampRate;  //ms
        public uint StepRate;
        public int MaxMovementsBtwnHomeCalibrations;

        public TransportLimitSwitchType LimitSwitchType;
        public TransportHomeDir HomeDir;

        public uint MaxVelocity_mmPerSec;
        public uint Acceleration_mmPerSec2;
        public uint Deceleration_mmPerSec2;

        public uint RunCurrent_percent;
        public uint HoldCurrent_percent;

        public double HomeToWebCenter_mm;
        public double HomeToWebGearSide_mm;
        public double HomeToWebOperatorSide_mm;
        public double SoftLimitMargin_mm;
        public double RegionSearchMargin_mm;

        /// <summary>
        /// Fields not set here keep their defaults: Parker type, Gear motor side, Motor home side,
        /// PNP switch, Positive home direction, and zero for the movement count and the home-to-web
        /// offsets.
        /// </summary>
        public TransportSettings()
        {
            this.Length_mm = 100;
            this.StepRampRate = 3584;
            this.StepRate = 1024;
            this.MaxVelocity_mmPerSec = 300;
            this.Acceleration_mmPerSec2 = 975;
            this.Deceleration_mmPerSec2 = 975;
            this.RunCurrent_percent = 75;
            this.HoldCurrent_percent = 5;
            this.SoftLimitMargin_mm = 25;
            this.RegionSearchMargin_mm = 25;
        }

        /// <summary>
        /// This overload does not override object.Equals or GetHashCode, so collections and ==
        /// still compare by reference. A null argument throws. Doubles are compared exactly, so
        /// 100.0 and 100.0000001 differ.
        /// </summary>
        public bool Equals(TransportSettings inSettings)
        {
            if (inSettings.Length_mm != this.Length_mm) return false;
            if (inSettings.MotorSide != this.MotorSide) return false;
            if (inSettings.HomeSide != this.HomeSide) return false;
            if (inSettings.Type != this.Type) return false;
          
            // Type has already matched, so this branch applies to both objects, and fields of the
            // other branch are ignored: two Parker settings that differ only in StepRate compare
            // equal.
            if (inSettings.Type == TransportType.Parker)
            {
                if (inSettings.LimitSwitchType != this.LimitSwitchType) return false;
                if (inSettings.HomeDir != this.HomeDir) return false;
                if (inSettings.MaxVelocity_mmPerSec != this.MaxVelocity_mmPerSec) return false;
                if (inSettings.Acceleration_mmPerSec2 != this.Acceleration_mmPerSec2) return false;
                if (inSettings.Deceleration_mmPerSec2 != this.Deceleration_mmPerSec2) return false;
                if (inSettings.RunCurrent_percent != this.RunCurrent_percent) return false;
                if (inSettings.HoldCurrent_percent != this.HoldCurrent_percent) return false;

            }
            else
            {
                if (inSettings.StepRampRate != this.StepRampRate) return false;
                if (inSettings.StepRate != this.StepRate) return false;
                if (inSettings.MaxMovementsBtwnHomeCalibrations != this.MaxMovementsBtwnHomeCalibrations) return false;

            }
            
            // Offsets and margins are compared whatever the transport type.
            if (inSettings.HomeToWebCenter_mm != this.HomeToWebCenter_mm) return false;
            if (inSettings.HomeToWebGearSide_mm != this.HomeToWebGearSide_mm) return false;
            if (inSettings.HomeToWebOperatorSide_mm != this.HomeToWebOperatorSide_mm) return false;
            if (inSettings.SoftLimitMargin_mm != this.SoftLimitMargin_mm) return false;
            if (inSettings.RegionSearchMargin_mm != this.RegionSearchMargin_mm) return false;
  
            return true;
        }
    }
}
