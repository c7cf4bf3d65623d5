namespace QUALARA.Fennozo.Globals.Enums
{
    /// <summary>
    /// Values are explicit and have gaps; new editions need their own explicit number, and the
    /// numbers must stay stable.
    /// </summary>
    // Older code named the editions differently from file to file; each of its names stands
    // for one member (RDW editions look up plates, VIN editions VINs, RDW Plus both; a Lite edition
    // does what its full edition does):
    //   STD_FULL       Standard, QUALARA_EDITION_STD_DEMO
    //   STD_LITE       ALFA_EDITION, EHS_SOFTWARE_PACKAGE_LITE, QUALARA_STD_LT_DEMO
    //   STD_RSA        QUALARA_MOC_RSA_STD_DEMO
    //   RDW            BASELINE, PROFESSIONAL, QualaraPlusEuro, QUALARA_EDITION_RDW_DEMO
    //   RDW_LITE       DC_LIGHT, HIGHWAYPROFESSIONAL, Silver, EHS_SOFTWARE_PACKAGE_FOR_PC_BASED_ANALYSIS_LITE, QUALARA_RDW_LT_DEMO
    //   RDW_RSA        ES_EDITION, HIGHWAYMULTIWORKER, Zirconium, QUALARA_MOC_RSA_RDW_DEMO
    //   RDW_PLUS       QUALARA_EDITION, MULTIWORKER_PRO, Platinum, RegistrationPlateIdLessSearch, QUALARA_RDW_PLUS_DEMO
    //   RDW_PLUS_LITE  ALFA_DC_LIGHT, MULTIWORKER_FREE, Gold, EXPRESS, QUALARA_RDW_PLUSLITE_DEMO
    //   VIN            VINONLY, PRO, Hafnium, QUALARA_VIEW_DEMO
    //   VIN_LITE       VINONLY_LITE_EDITION, HIGHWAY, VIN (settings page), EHS_SOFTWARE_PACKAGE_FOR_PORTABLE_ANALYSIS_LITE
    //   UKNOWN         NONE, PRODUCT_NONE, UNKNOWN, Unknown
    // STD_BASIC and CRSVIEWER have no older name; PRODUCT_INTEGRATOR and CMS_EMAIL are
    // QUALARASubscriptionConstants, not editions.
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
