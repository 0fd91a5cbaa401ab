/*
 * Turns each new GPS fix into the current navigation state and hands it to the map, curve and
 * line-pattern modules. UpdateNavigationPoints picks the input by read mode and continues only
 * when a new fix was consumed. It then takes the corrected point and averaged heading, and can
 * swap in the virtual antenna's point and azimuth. Last, it writes speeds, heading and point to
 * the consumers under UpdateLock.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using _GuruCom;
using _CurvesMat;
using _MapJobJr;
using _LinePatron;
using _GpsHelperComun;
using _VirtualAntenna;
using _GeometryGuaja;
using _BackInfoPilot;

public sealed partial class MainForm: System.Windows.Forms.Form 
{
    /// <summary>
    /// Returns false without changing any state when no new message is pending, so the caller skips
    /// the rest of the update.
    /// </summary>
    public bool UpdateFromNewNmeaMessage()
    {
        if( GuruCom.Nmea2Read.NewMessage == false )
        {
           return false;
 
        }
        // Clearing the flag here means each message is consumed once, even when this runs more
        // often than messages arrive.
        GuruCom.Nmea2Read.NewMessage = false;
        GpsHelperComun.Status.ThereIsComm = true;
        GpsHelperComun.Status.ThereIsCommCount = 0;




        // A manual speed overrides the receiver's speed, so the 0.5 threshold and the heading
        // updates below follow the manual value.
        if (BackInfoPilot.SpeedManualMode)
        {
            GpsHelperComun.Speed.Value = BackInfoPilot.SpeedManualValue;
        }
        else
        {
            GpsHelperComun.Speed.Value = GuruCom.Nmea2Read.Fast.SpeedKmByH;

        }

        if( GpsHelperComun.Speed.Value > 0.5F)
        {
            GpsHelperComun.Speed.IsUpperTo0_5Km = true;
        }
        else
        {
            GpsHelperComun.Speed.IsUpperTo0_5Km = false;
        }

        // For any other heading source the heading keeps its last value.
        switch( AppState.HeadingSource)
        {

            case BackInfoPilot.SourceHeading.Gps:
                GpsHelperComun.Heading.Update(GuruCom.Nmea2Read.Fast.CourseOverGroundDegree, GpsHelperComun.Speed.IsUpperTo0_5Km);


                break;

            case BackInfoPilot.SourceHeading.Pilot:

                  switch(BackInfoPilot.Pilot.TypePilot1 )
                  {
                    case BackInfoPilot.Pilot.TypePilot.CanSteer:
                         GpsHelperComun.Heading.Update(GuruCom.AGS.AuxPage3.YawAngleDegree, GpsHelperComun.Speed.IsUpperTo0_5Km);
                        break;
                    case BackInfoPilot.Pilot.TypePilot.SteerSms:

                         // The receiver sends heading as hundredths, so 9000 becomes 90.0 degrees.
                         GpsHelperComun.Heading.Update(GuruCom.AGS.AntennaStatus2Var.FilteredHeading_ui16 / 100F, GpsHelperComun.Speed.IsUpperTo0_5Km);
                         break;

                }
                   
                break;


        }



        // The pilot type picks the point correction. CanSteer applies the antenna offset plus a
        // roll correction. SteerSms applies the receiver's X/Y correction, also in hundredths.
        // Without a pilot only the antenna offset is used. With another pilot type the point is
        // not recomputed.
        if (ModeFlags.PilotEnabled)
        {
            switch (BackInfoPilot.Pilot.TypePilot1)
            {
                case BackInfoPilot.Pilot.TypePilot.CanSteer:
                    GpsHelperComun.UpdatePoint( GuruCom.Nmea2Read.LlaCurrent);
                    GpsHelperComun.OffsetAnntena.Update();

                    GpsHelperComun.OffsetRoll.Update(GuruCom.AGS.AuxPage3.RollAngleRadian);

 
                    
                    GpsHelperComun.Points.GetPointDirectDriveFull();

                    break;
                case BackInfoPilot.Pilot.TypePilot.SteerSms:

                    GpsHelperComun.UpdatePoint(GuruCom.Nmea2Read.LlaCurrent);

                    GpsHelperComun.OffsetIntegral.Update(GuruCom.AGS.AntennaStatus2Var.CorrectionX_i16 / 100F, GuruCom.AGS.AntennaStatus2Var.CorrectionY_i16 / 100F);

                    GpsHelperComun.Points.GetPointAutoDriveFull();
                    

                    
                    break;
      
            }
        }
        else
        {
            GpsHelperComun.UpdatePoint(GuruCom.Nmea2Read.LlaCurrent);
            GpsHelperComun.OffsetAnntena.Update();
            
            
            GpsHelperComun.Points.GetPointFull();
            
        }

        return true;


    }
    
    
    private void UpdateNavigationPoints()
    {

        switch (AppState.ReadInfoGpsMode)
        {
                   
          
               case BackInfoPilot.ModeReadInfoGps.Rs232Nmea:
                   // When no new frame was processed, nothing downstream is touched and the
                   // consumers keep the previous fix.
                   if(ProcessRmcFrame() == false )
                   {
     
                       return;
                   }
                
                break;
               
               case BackInfoPilot.ModeReadInfoGps.ISOBus2NmeaGPS:
                   if(UpdateFromNewNmeaMessage() == false )
                   {
                 
                       return;
                   }
                
                break;
            
        }

        // The averaged point starts as the raw point and is replaced only by a valid, finite
        // virtual antenna result.
        CurveData.PointCurrent = GpsHelperComun.Points.End;
        CurveData.PointCurrentAverage = GpsHelperComun.Points.End;


        if (ModeFlags.UseVirtualAntenna)
        {

            VirtualAntenna.UpdatePoint(CurveData.PointCurrent, GpsHelperComun.Speed.Value);


            // An invalid or non-finite virtual result ends the update before the headings and the
            // map are written. This keeps NaN or infinity out of the map while the previous point
            // stays in use.
            if (VirtualAntenna.Status.IsValid == false)
            {
                return;
            }

            if ((Single.IsNaN(VirtualAntenna.ResuPoint.X)) || Single.IsInfinity(VirtualAntenna.ResuPoint.X))
            {
                return;
            }
            if ((Single.IsNaN(VirtualAntenna.ResuPoint.Y)) || Single.IsInfinity(VirtualAntenna.ResuPoint.Y))
            {
                return;
            }
            
            CurveData.PointCurrentAverage = VirtualAntenna.ResuPoint;
        }


        
        CurveData.HeadingCurrent = GpsHelperComun.Heading.ValueMapDegreeAv;
        CurveData.HeadingUpdate = GpsHelperComun.Heading.ValueMapDegreeAv;
        CurveData.HeadingCurrentAverage = GpsHelperComun.Heading.ValueMapDegreeAv;

        if (ModeFlags.UseVirtualAntenna && VirtualAntenna.Status.IsValid )
        {
            // This uses the raw GPS heading, not the averaged one, to measure how far it is from
            // the virtual antenna's azimuth.
            Single ang = GeometryGua.Angle.GetDeltaDegreed360FromTwoAngleAbs(GpsHelperComun.Heading.ValueDegree, VirtualAntenna.ResuAzimutGrade );
            
            
            
            // A gap over 120 degrees is treated as pointing the opposite way, so only
            // HeadingCurrent is set to the inverted GPS heading.
            if (ang > 120)
            {
                CurveData.HeadingCurrent = GeometryGua.Angle.InvertAngle360(GpsHelperComun.Heading.ValueDegree);
            }
            
                // This runs whenever the virtual antenna is valid, whatever the gap.
                CurveData.HeadingCurrentAverage = VirtualAntenna.ResuAzimutGrade;
            
            
        }

        // Holding UpdateLock lets readers see speeds, heading and point from the same fix.
        Monitor.Enter(UpdateLock);

        // The map takes the speeds and the heading before the point: the strip's edges and the
        // sections' look-ahead follow them (in radians with the virtual antenna, else in degrees).
        MapJobJr.UpdateSpeeds(GpsHelperComun.Speed.Value, VirtualAntenna.SpeedAngular, ModeFlags.UseVirtualAntenna ? GeometryGua.ConvertGradesToRadFull(CurveData.HeadingCurrentAverage) : CurveData.HeadingCurrentAverage);
        MapJobJr.PointCurrentRelative = CurveData.PointCurrentAverage;

        if (CurvesMat.Status.IsProcessCurve)
        {
            CurvesMat.ProcessLoadPatron.UpdatePoint(CurveData.PointCurrentAverage);
        }
        
        LinePatron.PointCurrentRelative = CurveData.PointCurrentAverage;
       


        Monitor.Exit(UpdateLock);

    }

}
