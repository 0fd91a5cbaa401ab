/*
 * Sends one page of steering configuration at a time to the controller. Each method builds a new
 * sync dialog for the configure command and fills an eight-byte page from the static
 * BackInfoSteerSms configuration blocks. It then shows the dialog modally, so the page is sent and
 * answered before the method returns. Every page starts with its page number (1 to 17), and every
 * byte the page leaves unused is 255. Before showing the dialog, each method hooks that dialog's
 * own handler pilotCom1_EventCcFFC0P00 to the guruCom1 event whose suffix is the page number in
 * hexadecimal. The methods share only sourceAddress and the static configuration, so each can be
 * called on its own.
 */
using System;

namespace _ConfCanSteerSms
{
    partial class ConfCanSteerSms
    {
        /// <summary>
        /// Page 1: byte 1 MaxAngle_i8, byte 2 MinVelocity_ui8, byte 3 MaxVelocity_ui8, bytes 4-5
        /// MaxDistance_ui16, byte 6 InterpolationHighVel_ui8, byte 7 InterpolationLowVel_ui8. Every
        /// byte carries a value, so none of them is 255.
        /// </summary>
        private void ShowEngageConfig1Page()
        {
            // A new dialog for each page, built with the same arguments in every method here, so
            // nothing queued for an earlier page carries over.
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            // Clearing first leaves the configure command as the only entry, which is why
            // ListPgns[0] below addresses it.
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            // The eight bytes of one page. A new array starts as all zeros, so each byte the page
            // does not fill with a value must be set to 255 explicitly, or it would go out as 0.
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            // Suffix P01 matches page 1. The handler belongs to this same dialog, so the
            // subscription has to be made on its guruCom1 before ShowDialog starts the exchange.
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P01 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 1;
            // Single-byte fields are copied straight in; only the 16-bit fields below go through
            // BitConverter.
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxAngle_i8;
            Aux[2] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MinVelocity_ui8;
            Aux[3] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxVelocity_ui8;
            // BitConverter writes in the machine's byte order, low byte first on a little-endian
            // machine. For example, MaxDistance_ui16 = 300 (0x012C) gives Aux[4] = 0x2C and Aux[5]
            // = 0x01, filling exactly the two bytes before Aux[6].
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.MaxDistance_ui16).CopyTo(Aux, 4);
            Aux[6] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationHighVel_ui8;
            Aux[7] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig1.InterpolationLowVel_ui8;
            // The page number given to ItemPage must equal Aux[0]. Both are 1 here, and every
            // method keeps them paired the same way.
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(1, Aux));
            // ShowDialog blocks until the dialog closes, so the page has been sent and its reply
            // handled before this method goes on.
            OpenPilotSyncroInfoSms.ShowDialog();
            // Nothing is read back from the dialog here, so the caller gets no result of the
            // exchange; Close only releases the form.
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 2: byte 1 EngagedMaxAngle_ui8, then three 16-bit values at bytes 2-3, 4-5 and 6-7:
        /// EngagedMaxDistance_ui16, EngagedDistanceGoalPointHighVel_ui16 and
        /// EngagedDistanceGoalPointLowVel_ui16.
        /// </summary>
        private void ShowEngageConfig2Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            byte[] Aux = new byte[8];
            // P02 follows page number 2.
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P02 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 2;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedMaxAngle_ui8;
            // Each 16-bit value takes two bytes, so the offsets step by two from byte 2 and the
            // last value ends exactly at byte 7.
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedMaxDistance_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointHighVel_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig2.EngagedDistanceGoalPointLowVel_ui16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(2, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }

        /// <summary>
        /// Page 3 carries a single value, EngagedMaxAngularVelocity_ui8 in byte 1, and sets bytes 2
        /// to 7 to 255.
        /// </summary>
        private void ShowEngageConfig3Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P03 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 3;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig3.EngagedMaxAngularVelocity_ui8;
            Aux[2] = 255;
            Aux[3] = 255;
            Aux[4] = 255;
            Aux[5] = 255;
            Aux[6] = 255;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(3, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 4: byte 1 is unused (255). Bytes 2-3, 4-5 and 6-7 hold the on-approach goal point
        /// distances in the order minimum at high speed, maximum at high speed, minimum at low
        /// speed. The fourth distance of the set goes in page 5.
        /// </summary>
        private void ShowEngageConfig4Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P04 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 4;
            Aux[1] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinHighVel_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMaxHighVel_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig4.OnApproachDistanceGoalPointMinLowVel_ui16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(4, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 5 finishes the on-approach set with OnApproachDistanceGoalPointMaxLowVel_ui16 in
        /// bytes 2-3. Bytes 1 and 4 to 7 are 255.
        /// </summary>
        private void ShowEngageConfig5Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P05 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 5;
            Aux[1] = 255;
            // The value sits at bytes 2-3, as the first 16-bit value does on pages 4, 7, 8 and 9,
            // which leaves byte 1 unused.
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.EngageConfig5.OnApproachDistanceGoalPointMaxLowVel_ui16).CopyTo(Aux, 2);
            Aux[4] = 255;
            Aux[5] = 255;
            Aux[6] = 255;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(5, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 6: byte 1 MinVelocity_i8, byte 2 MaxCurrent_i8, byte 3 TypeSteerControl_ui8, bytes
        /// 4-5 MotorMountingGain_ui16, byte 6 unused (255), byte 7 TypeOnApproachControl_ui8.
        /// </summary>
        private void ShowSteeringConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            // Page 6 pairs with EventCcFFC0P06. Every method uses the event whose suffix is its
            // own page number.
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P06 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 6;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MinVelocity_i8;
            Aux[2] = global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MaxCurrent_i8;
            Aux[3] = global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeSteerControl_ui8;
            // For example, MotorMountingGain_ui16 = 1000 (0x03E8) gives Aux[4] = 0xE8 and Aux[5] =
            // 0x03 on a little-endian machine.
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.MotorMountingGain_ui16).CopyTo(Aux, 4);
            Aux[6] = 255;
            Aux[7] = global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig1.TypeOnApproachControl_ui8;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(6, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 7: byte 1 unused, bytes 2-3 MotorLimitDegree_ui16, bytes 4-5
        /// HeadingLimitDegree_ui16, byte 6 CoordinatesPosition_ui8, byte 7 unused.
        /// </summary>
        private void ShowSteeringConfig2Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P07 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 7;
            Aux[1] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.MotorLimitDegree_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.HeadingLimitDegree_ui16).CopyTo(Aux, 4);
            Aux[6] = global::_BackInfoSteerSms.BackInfoSteerSms.SteeringConfig2.CoordinatesPosition_ui8;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(7, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 8 sends the filter settings: AlphaSpeed_ui16 at bytes 2-3, AlphaHeading_ui16 at 4-5
        /// and MinDistanceToGetHeading_ui16 at 6-7, with byte 1 set to 255.
        /// </summary>
        private void ShowFilterConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P08 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 8;
            Aux[1] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.AlphaSpeed_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.AlphaHeading_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.FilterConfig1.MinDistanceToGetHeading_ui16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(8, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 9 holds only MinDistanceAB_ui16 in bytes 2-3. Every other byte after the page
        /// number is 255.
        /// </summary>
        private void ShowPatternConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P09 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 9;
            Aux[1] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.PatternConfig1.MinDistanceAB_ui16).CopyTo(Aux, 2);
            Aux[4] = 255;
            Aux[5] = 255;
            Aux[6] = 255;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(9, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 10: Width_ui16, AntennaHeight_ui16 and AntennaDistanceToAxisFix_ui16 at bytes 2-3,
        /// 4-5 and 6-7, with byte 1 unused.
        /// </summary>
        private void ShowToolConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            // Here the event is hooked before ListPgns is cleared; the order does not matter as
            // long as both come before ShowDialog. From page 10 on the suffix shows its
            // hexadecimal form, P0A for page 10.
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P0A += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            byte[] Aux = new byte[8];
            Aux[0] = 10;
            Aux[1] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.Width_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.AntennaHeight_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig1.AntennaDistanceToAxisFix_ui16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(10, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 11: byte 1 TypeVehicule_i8, bytes 2-3 AntennaOffsetLeftRight_i16, bytes 4-5
        /// DistanceBetweeenAxis_ui16, bytes 6-7 ImplementOffsetLeftRight_i16.
        /// </summary>
        private void ShowToolConfig2Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P0B += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            byte[] Aux = new byte[8];
            Aux[0] = 11;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.TypeVehicule_i8;
            // BitConverter writes the signed values in two's complement, so -10 becomes 0xF6, 0xFF
            // on a little-endian machine.
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.AntennaOffsetLeftRight_i16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.DistanceBetweeenAxis_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig2.ImplementOffsetLeftRight_i16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(11, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 12: byte 1 MaxSteerAngle_ui8, byte 2 SteeringPlay_ui8, bytes 3 to 7 set to 255.
        /// </summary>
        private void ShowToolConfig3Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P0C += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 12;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig3.MaxSteerAngle_ui8;
            Aux[2] = global::_BackInfoSteerSms.BackInfoSteerSms.ToolConfig3.SteeringPlay_ui8;
            Aux[3] = 255;
            Aux[4] = 255;
            Aux[5] = 255;
            Aux[6] = 255;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(12, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 13 mixes sizes: byte 1 TypeMounting_ui8, bytes 2-3 RollOffset_i16, byte 4
        /// TypeIMUcompensation_ui8, byte 5 unused, bytes 6-7 PitchOffset_i16. The 16-bit values
        /// must stay at these offsets so they do not overwrite the single bytes.
        /// </summary>
        private void ShowMountingConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P0D += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            Aux[0] = 13;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.TypeMounting_ui8;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.RollOffset_i16).CopyTo(Aux, 2);
            Aux[4] = global::_BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.TypeIMUcompensation_ui8;
            Aux[5] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.MountingConfig1.PitchOffset_i16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(13, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 14 sends three gains from StanleyConfig1 at bytes 2-3, 4-5 and 6-7:
        /// DistanceErrorGain_ui16, HeadingErrorGain_ui16 and IntegralGainAB_ui16. Byte 1 is 255.
        /// </summary>
        private void ShowStanleyConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P0E += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            Aux[0] = 14;
            Aux[1] = 255;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.DistanceErrorGain_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.HeadingErrorGain_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.StanleyConfig1.IntegralGainAB_ui16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(14, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }

        /// <summary>
        /// Page 15, from CorrHeading2: byte 1 YawRateLimit_ui8, then HeadingErrorGain_ui16,
        /// DistanceErrorGain_ui16 and GainMotor_ui16 at bytes 2-3, 4-5 and 6-7. The two error gains
        /// come in the reverse order of page 14.
        /// </summary>
        private void ShowCorrHeading2Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P0F += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 15;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.YawRateLimit_ui8;
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.HeadingErrorGain_ui16).CopyTo(Aux, 2);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.DistanceErrorGain_ui16).CopyTo(Aux, 4);
            BitConverter.GetBytes(global::_BackInfoSteerSms.BackInfoSteerSms.CorrHeading2.GainMotor_ui16).CopyTo(Aux, 6);
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(15, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 16, paired with event P10: byte 1 MotorType_ui8, byte 2 MinPwmOut_ui8, bytes 3 to 7
        /// unused (255).
        /// </summary>
        private void ShowMotorConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P10 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 16;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MotorType_ui8;
            Aux[2] = global::_BackInfoSteerSms.BackInfoSteerSms.MotorConfig1.MinPwmOut_ui8;
            Aux[3] = 255;
            Aux[4] = 255;
            Aux[5] = 255;
            Aux[6] = 255;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(16, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
        /// <summary>
        /// Page 17, paired with event P11: EnableTemperatureControl_ui8 and TemperatureSetPoint_ui8
        /// in bytes 1 and 2, bytes 3 to 7 set to 255.
        /// </summary>
        private void ShowImuConfig1Page()
        {
            _PilotSyncroInfoSms.PilotSyncroInfoSms OpenPilotSyncroInfoSms = new _PilotSyncroInfoSms.PilotSyncroInfoSms(414, sourceAddress, "SMS STEER UPDATE INFO");
            OpenPilotSyncroInfoSms.ListPgns.Clear();
            byte[] Aux = new byte[8];
            OpenPilotSyncroInfoSms.ListPgns.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPgn(_GuruCom.GuruCom.CC.PGN_CONFIGURE_COMMAND));
            OpenPilotSyncroInfoSms.guruCom1.EventCcFFC0P11 += new System.EventHandler<_GuruCom.GuruCom.MyEventArgsBuffer>(OpenPilotSyncroInfoSms.pilotCom1_EventCcFFC0P00);
            Aux[0] = 17;
            Aux[1] = global::_BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.EnableTemperatureControl_ui8;
            Aux[2] = global::_BackInfoSteerSms.BackInfoSteerSms.IMUconfig1.TemperatureSetPoint_ui8;
            Aux[3] = 255;
            Aux[4] = 255;
            Aux[5] = 255;
            Aux[6] = 255;
            Aux[7] = 255;
            OpenPilotSyncroInfoSms.ListPgns[0].ListPages.Add(new _PilotSyncroInfoSms.PilotSyncroInfoSms.ItemPage(17, Aux));
            OpenPilotSyncroInfoSms.ShowDialog();
            OpenPilotSyncroInfoSms.Close();
        }
    }
}
