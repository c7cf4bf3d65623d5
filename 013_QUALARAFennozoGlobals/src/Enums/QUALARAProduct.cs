namespace QUALARA.Fennozo.Globals.Enums
{
    /// <summary>
    /// Values are explicit and have gaps; new editions need their own explicit number, and the
    /// numbers must stay stable.
    /// </summary>
    public enum QUALARAProduct
    {
        QUALARA_PRODUCTID_UKNOWN = 0,

        QUALARA_PRODUCTID_STD_FULL = 2,
        QUALARA_PRODUCTID_RDW = 4,
        QUALARA_PRODUCTID_VIN = 16,

        QUALARA_PRODUCTID_STD_LITE = 21,
        QUALARA_PRODUCTID_RDW_LITE = 22,
        QUALARA_PRODUCTID_VIN_LITE = 23,

        QUALARA_PRODUCTID_STD_BASIC = 30,
        QUALARA_PRODUCTID_STD_RSA = 31,
        QUALARA_PRODUCTID_RDW_RSA = 32,
        QUALARA_PRODUCTID_RDW_PLUS = 33,
        QUALARA_PRODUCTID_RDW_PLUS_LITE = 34,

        QUALARA_PRODUCTID_CRSVIEWER = 35
    }
}
