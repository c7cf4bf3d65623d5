namespace QUALARA.Fennozo.Globals.Enums
{
    /// <summary>
    /// Values are fixed explicitly from 0 to 9; 0 means unspecified.
    /// </summary>
    public enum FinlandVehicleTypeCode
    {
        Unspecified = 0,
        Moped = 1,
        Car = 2,
        MotorCycle = 3,
        TractorOrMobileMachinery = 4,
        AllTerrainVehicle=5,
        Trailer=6,
        TransferPermitNumber=7,
        ExportRegistration=8,
        PASSENGER_CAR_MINIBUS_ESTATE=9
    }
}
