/*
 * Describes a product edition by its QUALARAProduct id, a long display name and an abbreviation,
 * and builds lists of editions. GetProductList returns the full catalogue of ten editions;
 * GetUpdateProductList returns, for one edition, the editions it may be changed to, and falls back
 * to that full catalogue for any id it has no case for. Both methods create new Product objects on
 * each call and never read the instance they run on, so any Product, even one from the empty
 * constructor, can be used to call them.
 */
using QUALARA.Fennozo.Globals.Enums;
using System.Collections.Generic;

namespace QUALARA.Fennozo.Globals
{
    /// <summary>
    /// Equals and GetHashCode are not overridden, so two Products with the same PRODUCTID are still
    /// different objects to Contains, IndexOf or a HashSet.
    /// </summary>
    public sealed class Product
    {
        public QUALARAProduct PRODUCTID { get; set; }
        public string PRODUCTNAME { get; set; }
        public string PRODUCTABBR { get; set; }

        /// <summary>
        /// Leaves PRODUCTID at 0, which is QUALARA_PRODUCTID_UKNOWN, and both strings null.
        /// </summary>
        public Product() { }

        public Product(QUALARAProduct productID, string productName, string productAbbreviation)
        {
            PRODUCTID = productID;
            PRODUCTNAME = productName;
            PRODUCTABBR = productAbbreviation;
        }

        /// <summary>
        /// Gives the long name, e.g. "RDW Edition" rather than "RDW", and null when PRODUCTNAME was
        /// never set.
        /// </summary>
        public override string ToString() => PRODUCTNAME;

        /// <summary>
        /// Builds a new list on every call, so callers may change it freely.
        /// QUALARA_PRODUCTID_VIN_LITE, QUALARA_PRODUCTID_UKNOWN and QUALARA_PRODUCTID_CRSVIEWER are not in it.
        /// </summary>
        public List<Product> GetProductList() => new List<Product>()
        {
            new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_LITE, "Standard Lite Edition", "STD Lite"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_BASIC, "Standard Basic Edition", "STD Basic"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, "Standard Edition", "STD"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_RSA, "Standard Road Assist Edition", "STD RSA"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE, "RDW Lite Edition", "RDW Lite"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW, "RDW Edition", "RDW"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE, "RDW+ Lite Edition", "RDW+ Lite"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA, "RDW Road Assist Edition", "RDW RSA"),
            new Product(QUALARAProduct.QUALARA_PRODUCTID_VIN, "VIN Edition", "VIN")
        };

        /// <summary>
        /// Returns the editions the given edition may move to, always starting with the edition
        /// itself. Example: QUALARA_PRODUCTID_RDW gives RDW then RDW+; QUALARA_PRODUCTID_RDW_PLUS gives
        /// only itself.
        /// </summary>
        public List<Product> GetUpdateProductList(QUALARAProduct productID)
        {
            // The cases repeat the names and abbreviations used in GetProductList, so a changed
            // name has to be changed in both methods to stay consistent.
            List<Product> product_list = new List<Product>();

            switch (productID)
            {
                // STD Lite has the widest choice, six entries from itself up to RDW+; no other
                // Lite edition and no Road Assist edition is offered.
                case QUALARAProduct.QUALARA_PRODUCTID_STD_LITE:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_LITE, "Standard Lite Edition", "STD Lite"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_BASIC, "Standard Basic Edition", "STD Basic"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, "Standard Edition", "STD"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW, "RDW Edition", "RDW"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_VIN, "VIN Edition", "VIN"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                // The STD Lite list without its first entry: STD Basic, STD, RDW, VIN, RDW+.
                case QUALARAProduct.QUALARA_PRODUCTID_STD_BASIC:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_BASIC, "Standard Basic Edition", "STD Basic"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, "Standard Edition", "STD"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW, "RDW Edition", "RDW"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_VIN, "VIN Edition", "VIN"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                // Road Assist editions stay within Road Assist: STD RSA can only go to RDW RSA.
                case QUALARAProduct.QUALARA_PRODUCTID_STD_RSA:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_RSA, "Standard Road Assist Edition", "STD RSA"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA, "RDW Road Assist Edition", "RDW RSA"));
                    break;

                case QUALARAProduct.QUALARA_PRODUCTID_STD_FULL:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, "Standard Edition", "STD"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW, "RDW Edition", "RDW"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_VIN, "VIN Edition", "VIN"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                // RDW goes only to RDW+; RDW+ Lite and VIN below do the same.
                case QUALARAProduct.QUALARA_PRODUCTID_RDW:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW, "RDW Edition", "RDW"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                // RDW RSA and RDW+ have no further edition, so their lists hold only themselves.
                case QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA, "RDW Road Assist Edition", "RDW RSA"));
                    break;

                case QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                case QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE, "RDW+ Lite Edition", "RDW+ Lite"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                case QUALARAProduct.QUALARA_PRODUCTID_VIN:
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_VIN, "VIN Edition", "VIN"));
                    product_list.Add(new Product(QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, "RDW+ Edition", "RDW+"));
                    break;

                // Ids without a case, such as QUALARA_PRODUCTID_RDW_LITE,
                // QUALARA_PRODUCTID_VIN_LITE, QUALARA_PRODUCTID_UKNOWN or an undefined number, get
                // all ten editions; e.g. RDW_LITE gives a list starting with STD Lite, with RDW
                // Lite fifth.
                default:
                    product_list = GetProductList();
                    break;
            }
            return product_list;
        }
    }
}
