namespace _SectClassAux
{
    /// <summary>
    /// How the sections are driven. The value is stored with the section module settings and sent
    /// to the module as one byte. AUTOREAL follows the map with the module's own sections,
    /// AUTOVIRTUAL the map with virtual ones; MANUAL, MANUALVIRTUAL and MANUALBUTTON are the
    /// operator's modes (MANUALBUTTON steps each bar Off, OnLeft, OnRight).
    /// </summary>
    public enum SectionsModeWork : byte
    {
        NoUse = 0,
        MANUALBUTTON = 1,
        MANUAL = 2,
        MANUALVIRTUAL = 3,
        AUTOREAL = 4,
        AUTOVIRTUAL = 5,
        AutoDoble = 6,
        Map = 7,
        fixgen = 8,
        Max6Section = 9,
        ShapeFile = 10,
        ControlCheckSerial = 11,
        Testing = 12,
        TestWithBucles = 13,
        Fert = 14,
        Liquid = 15
    }

    /// <summary>
    /// The regulating valve's mode, stored and sent to the module as one byte. Reventa cycles the
    /// first five in this order.
    /// </summary>
    public enum ValvuleRegModeWork : byte
    {
        NoUse = 0,
        Permanent = 1,
        SwicheraMFR = 2,
        SwicheraSensor = 3,
        ModuleMFR = 4,
        ValvRegManual = 5,
        ValvRegAuto = 6,
        approximate = 7,
        proporcional = 8,
        proporcional2 = 9,
        ControlWithCargaPV = 10
    }

    /// <summary>
    /// The master cut-off. Reventa cycles the three in this order.
    /// </summary>
    public enum CorteGeneralModeWork : byte
    {
        NoUse = 0,
        Permanent = 1,
        SensorGPS = 2
    }

    public enum CaudalimetroModeWork : byte
    {
        NoUse = 0,
        ForMap = 1
    }

    /// <summary>
    /// What the module's clear command ($PSCG,99) clears; sent as its number. No caller names a
    /// member.
    /// </summary>
    public enum TypeClearInfo : byte
    {
    }
}
