/*
 * Describes a model-year span by start and end year, optional start and end month IDs, year,
 * graphic and record IDs and a name, and renders it as text. ToString prints "start-end" when both
 * years are positive. It appends a parenthesised LP code list from Add_UK_LP_Codes_From_ModelYears
 * only when the UK flag is on and both month IDs are positive. That method turns each end into
 * year*100+month, takes letter codes from get_UK_LP_OldStyleCode up to 200108 and two-digit codes
 * after, then joins start and end codes into one pattern. Without positive years the name is used,
 * else an empty string.
 */
using System;

namespace QUALARA.Fennozo.Globals
{
    public sealed class ModelYear
    {
        private uint  _modelYearID;
        private uint  _modelGraphicID;
        private uint  _modelRecID;
        /// <summary>
        /// Nullable month IDs are set only by the seven-argument constructor or the properties; a
        /// null or zero value suppresses the LP suffix in ToString.
        /// </summary>
        private uint? _modelMonthStartID;
        private uint  _modelYearStart;
        private uint? _modelMonthEndID;
        private uint  _modelYearEnd;
        private string _modelYearName;
        /// <summary>
        /// False after every constructor except the seven-argument one; together with two positive
        /// month IDs it turns on the LP suffix.
        /// </summary>
        private bool   _modelUKMYIdentifier;
      
        public ModelYear()
        {
            _modelUKMYIdentifier = false;
        }

        /// <summary>
        /// Sets only the record ID, so ToString gives an empty string until years or a name are
        /// set.
        /// </summary>
        public ModelYear(uint modelRecID)
        {
            _modelUKMYIdentifier = false;
            _modelRecID = modelRecID;
        }

        /// <summary>
        /// A name-only span: with both years at 0, ToString falls through to this name.
        /// </summary>
        public ModelYear(uint modelYearID, string modelYearName)
        {
            _modelUKMYIdentifier = false;
            _modelYearID    = modelYearID;
            _modelYearName  = modelYearName;
        }

        /// <summary>
        /// Year range without months; ToString prints only "start-end" because the UK flag stays
        /// false.
        /// </summary>
        public ModelYear(uint modelYearID, uint modelGraphicID, uint modelRecID, uint modelYearStart, uint modelYearEnd)
        {
            _modelUKMYIdentifier = false;
            _modelYearID        = modelYearID;
            _modelGraphicID     = modelGraphicID;
            _modelRecID         = modelRecID;
            _modelYearStart     = modelYearStart;
            _modelYearEnd       = modelYearEnd;
        }

        /// <summary>
        /// The only constructor that turns on the UK flag; null month arguments are kept, but
        /// ToString then skips the LP suffix because null is not greater than 0.
        /// </summary>
        public ModelYear(uint modelYearID, uint modelGraphicID, uint modelRecID, uint? modelMonthStart, uint modelYearStart, uint? modelMonthEnd, uint modelYearEnd)
        {
            _modelUKMYIdentifier = true;
            _modelYearID = modelYearID;
            _modelGraphicID = modelGraphicID;
            _modelRecID = modelRecID;
            _modelMonthStartID = modelMonthStart;
            _modelYearStart = modelYearStart;
            _modelMonthEndID = modelMonthEnd;
            _modelYearEnd = modelYearEnd;
        }

        public uint ModelYearID
        {
            get { return this._modelYearID; }
            set { this._modelYearID = value; }
        }

        public uint ModelGraphicID
        {
            get { return this._modelGraphicID; }
            set { this._modelGraphicID = value; }
        }

        public uint ModelRecID
        {
            get { return this._modelRecID; }
            set { this._modelRecID = value; }
        }

        public uint ModelYearStart
        {
            get { return this._modelYearStart; }
            set { this._modelYearStart = value; }

        }

        public uint ModelYearEnd
        {
            get { return this._modelYearEnd; }
            set { this._modelYearEnd = value; }

        }
        public uint? ModelMonthStart
        {
            get { return _modelMonthStartID; }
            set { _modelMonthStartID = value; }
        }

        public uint? ModelMonthEnd
        {
            get { return _modelMonthEndID; }
            set { _modelMonthEndID = value; }
        }
        public string ModelYearName
        {
            get { return this._modelYearName; }
            set { this._modelYearName = value; }
        }

        /// <summary>
        /// Lets the LP suffix be switched on or off for a span from any constructor; the suffix
        /// still needs both month IDs to be positive.
        /// </summary>
        public bool ModelUKModelYearIdentifyer
        {
            get { return _modelUKMYIdentifier; }
            set { _modelUKMYIdentifier = value; }
        }

        /// <summary>
        /// Example: years 2005 and 2007 without the flag give "2005-2007"; with the flag and month
        /// IDs 5 and 5 they give "2005-2007  (05,55 - 56,07)", the two parts separated by two
        /// spaces.
        /// </summary>
        public override string ToString()
        {
            // A year of 0 at either end means no range, so a span with only a start year shows the
            // name instead.
            if (this._modelYearStart > 0 && this._modelYearEnd > 0)
            {
                // Lifted comparisons on uint? are false for null, so a missing month behaves like
                // 0 here.
                if (_modelUKMYIdentifier && _modelMonthStartID > 0 && _modelMonthEndID > 0)
                {
                    return string.Format("{0:G}-{1:G}  {2:G}", _modelYearStart, _modelYearEnd, Add_UK_LP_Codes_From_ModelYears(_modelMonthStartID, _modelYearStart, _modelMonthEndID, _modelYearEnd));

                }
                else
                {
                    return string.Format("{0:G}-{1:G}", _modelYearStart, _modelYearEnd);
                }
            }
            else if (!string.IsNullOrEmpty(this._modelYearName))
            {
                return this._modelYearName;
            }
            else
            {
                return string.Empty;
            }

        }



        /// <summary>
        /// Runs four steps driven by SSwitch, one case per loop pass followed by an increment: 1
        /// validates and normalises the months, 2 builds the start codes, 3 builds the end codes, 4
        /// formats LPText. A case that sets SSwitch to 4 is followed by the increment to 5, which
        /// ends the loop before step 4, so rejected input returns an empty string.
        /// </summary>
        private string Add_UK_LP_Codes_From_ModelYears(uint? startMonth, uint startYear, uint? endMonth, uint endYear)
        {
            string LPText = string.Empty;
            // Years later than the next calendar year fail validation, so the accepted upper bound
            // moves with the system clock.
            int CurrentYear = DateTime.Now.Year + 1;
            // Each end becomes year * 100 + month so that one number can be compared with the
            // YYYYMM ranges of the letter table.
            uint? StartModelYear = 0;
            uint? EndModelYear = 0;
            // First, Pre and Next hold the code at the start and the two after it; Last and
            // NextSecond hold the code at the end and the one before it; step 4 compares these
            // strings to decide how to join them.
            char LPCode, PrevLPCode, NextLPCode;
            string LPCodePre = string.Empty;
            string LPCodeFirst = string.Empty;
            string LPCodeNext = string.Empty;
            string LPCodeNextSecond = string.Empty;
            string LPCodeLast = string.Empty;
            // PreviousMonthCode marks a start that took a letter with a following letter;
            // NextMonthCode marks an end that took a letter; step 4 uses them to choose between
            // ranged and listed forms.
            bool PreviousMonthCode = false;
            bool NextMonthCode = false;

            int SSwitch = 1;
            int SExit = 0;

            do
            {
                switch (SSwitch)
                {
                    case 1:
                        // Month IDs must be 1 to 14 and years 1980 to next year, with start not
                        // after end; a null month passes because every lifted comparison with null
                        // is false.
                        if ((startMonth < 1) || (startMonth > 14) || (endMonth < 1) || (endMonth > 14) || (startYear < 1980) || (startYear > CurrentYear) || (endYear < 1980) || (endYear > CurrentYear) || (startYear > endYear))
                        {
                            SSwitch = 4;
                            break;
                        }

                        // Shifts month IDs down by one except 1, so IDs 1 and 2 both become month
                        // 1; with the 13-to-12 rule below, IDs 1 to 14 land on months 1 to 12.
                        if (startMonth > 1)
                            startMonth--;

                        // A null month is treated as 12, e.g. a null end month with end year 2003
                        // gives 200312.
                        if ((startMonth == null) || (startMonth == 13))
                            startMonth = 12;

                        if (endMonth > 1)
                            endMonth--;

                        if ((endMonth == null) || (endMonth == 13))
                            endMonth = 12;

                        // Example: start year 2005 with month ID 5 becomes month 4 and gives
                        // 200504.
                        StartModelYear = (startYear * 100) + startMonth;
                        EndModelYear = (endYear * 100) + endMonth;

                        break;

                    case 2:
                        // Starts up to 200108 take their codes from the letter table instead of
                        // the two-digit formulas below.
                        if ((StartModelYear >= 198001) && (StartModelYear <= 200108))
                        {
                            get_UK_LP_OldStyleCode(StartModelYear, out LPCode, out PrevLPCode, out NextLPCode);
                            if ((LPCode == 0) && (PrevLPCode == 0) && (NextLPCode == 0))
                            {
                                SSwitch = 4;
                                break;
                            }
                            else
                            {
                                // A start whose letter has a following letter is marked, and that
                                // following letter becomes Pre.
                                PreviousMonthCode = true;
                                LPCodeFirst = LPCode.ToString();
                                // Only the last letter period, 200103-200108, has no following
                                // letter; Pre and Next then continue with the two-digit codes "51"
                                // and "02", and the start is left unmarked.
                                if (NextLPCode == 0)
                                {
                                    PreviousMonthCode = false;
                                    LPCodePre = "51";
                                    LPCodeNext = "02";
                                    break;
                                }
                                else
                                {
                                    LPCodePre = NextLPCode.ToString();
                                    break;
                                }
                            }
                        }
                        // From here startMonth is the adjusted month 1 to 12 and the year is at
                        // least 2001, so the subtractions stay non-negative. Example: 2005 with
                        // month 4 gives First "05", Pre "55", Next "06".
                        if ((startMonth >= 3) && (startMonth <= 8))
                        {
                            LPCodeFirst = string.Format("{0:00}", (startYear - 2000));
                            LPCodePre = string.Format("{0:00}", (startYear - 2000) + 50);
                            LPCodeNext =  string.Format("{0:00}", (startYear + 1) - 2000);
                            break;
                        }
                        else if ((startMonth >= 9) && (startMonth <= 12))
                        {
                            // Example: 2005 with month 10 gives First "55", Pre "06", Next "56".
                            LPCodeFirst = string.Format("{0:00}", (startYear - 2000) + 50);
                            LPCodePre =   string.Format("{0:00}", (startYear + 1) - 2000);
                            LPCodeNext =  string.Format("{0:00}", ((startYear + 1) - 2000) + 50);
                            break;
                        }
                        else if ((startMonth >= 1) && (startMonth <= 2))
                        {
                            // Months 1 and 2 take the previous year's +50 code: 2006 with month 1
                            // gives First "55", Pre "06", Next "56".
                            LPCodeFirst = string.Format("{0:00}", ((startYear - 1) - 2000) + 50);
                            LPCodePre = string.Format("{0:00}", (startYear - 2000));
                            LPCodeNext =  string.Format("{0:00}", (startYear - 2000) + 50);
                            break;
                        }
                        else
                        {
                            break;
                        }

                    case 3:
                        // Ends up to 200108 take their letter as Last and the preceding letter as
                        // NextSecond, and are marked.
                        if ((EndModelYear >= 198001) && (EndModelYear <= 200108))
                        {
                            get_UK_LP_OldStyleCode(EndModelYear, out LPCode, out PrevLPCode, out NextLPCode);
                            if ((LPCode == 0) && (PrevLPCode == 0) && (NextLPCode == 0))
                            {
                                SSwitch = 4;
                                break;
                            }
                            else
                            {
                                LPCodeLast = LPCode.ToString();
                                LPCodeNextSecond = PrevLPCode.ToString();
                                NextMonthCode = true;
                                break;
                            }
                        }

                        // Example: 2007 with month 4 gives Last "07" and NextSecond "56".
                        if ((endMonth >= 3) && (endMonth <= 8))
                        {
                            LPCodeLast = string.Format("{0:00}", (endYear - 2000));
                            LPCodeNextSecond = string.Format("{0:00}", ((endYear - 1) - 2000) + 50);
                            break;
                        }
                        else if ((endMonth >= 9) && (endMonth <= 12))
                        {
                            LPCodeLast =   string.Format("{0:00}", (endYear - 2000) + 50);

                            // Year 2001 months 9 to 12 follow the last letter period, so the code
                            // before "51" is "Y"; otherwise e.g. 2007 with month 10 gives Last
                            // "57" and NextSecond "07".
                            if (endYear == 2001)
                                LPCodeNextSecond = "Y";
                            else
                                LPCodeNextSecond = string.Format("{0:00}", (endYear - 2000));

                            break;
                        }
                        else if ((endMonth >= 1) && (endMonth <= 2))
                        {
                            // Example: 2008 with month 1 gives Last "57" and NextSecond "07".
                            LPCodeLast =   string.Format("{0:00}", ((endYear - 1) - 2000) + 50);
                            LPCodeNextSecond = string.Format("{0:00}", (endYear - 1) - 2000);
                            break;
                        }
                        else
                        {
                            break;
                        }

                    case 4:
                        // Checks run in order and the first match wins; start and end in the same
                        // period give a single code such as "(05)".
                        if (LPCodeFirst == LPCodeLast)
                        {
                            LPText = String.Format("({0})", LPCodeFirst);
                        }
                        else if ((LPCodePre == LPCodeLast) || (LPCodeNextSecond == LPCodeFirst))
                        {
                            // Adjacent codes form a range: start 2005 month 4 and end 2005 month
                            // 10 give Pre "55" equal to Last, so "(05 - 55)".
                            LPText = String.Format("({0} - {1})", LPCodeFirst, LPCodeLast);
                        }
                        else if (LPCodePre == LPCodeNextSecond)
                        {
                            // One code lies between them: start 2005 month 4 to end 2006 month 4
                            // gives Pre = NextSecond = "55" and, with neither end marked,
                            // "(05,55,06)".
                            if (PreviousMonthCode && NextMonthCode)
                            {
                                LPText = String.Format("({0} - {1})", LPCodeFirst, LPCodeLast);
                            }
                            else
                            {
                                LPText = String.Format("({0},{1},{2})", LPCodeFirst, LPCodePre, LPCodeLast);
                            }
                        }
                        else if (string.IsNullOrEmpty(LPCodeNext))
                        {
                            // Next stays empty only when the start took a letter that has a
                            // following letter; the marks then choose between a plain range and a
                            // form that also shows NextSecond.
                            if (PreviousMonthCode && NextMonthCode)
                            {
                                LPText = String.Format("({0} - {1})", LPCodeFirst, LPCodeLast);
                            }
                            else if (PreviousMonthCode && !NextMonthCode)
                            {
                                LPText = String.Format("({0} - {1},{2})", LPCodeFirst, LPCodeNextSecond, LPCodeLast);
                            }
                            else
                            {
                                LPText = String.Format("({0},{1} - {2},{3})", LPCodeFirst, LPCodePre, LPCodeNextSecond, LPCodeLast);
                            }
                        }
                        else if (LPCodeNext == LPCodeNextSecond)
                        {
                            // Two codes lie between them: start 2005 month 4 to end 2006 month 10
                            // gives Next = NextSecond = "06", so "(05,55,06,56)".
                            if (PreviousMonthCode && !NextMonthCode)
                            {
                                LPText = String.Format("({0} - {1},{2})", LPCodeFirst, LPCodeNextSecond, LPCodeLast);
                            }
                            else
                            {
                                LPText = String.Format("({0},{1},{2},{3})", LPCodeFirst, LPCodePre, LPCodeNextSecond, LPCodeLast);
                            }

                        }
                        else
                        {
                            // Longer spans show two codes at each end joined by a dash: start 2005
                            // month 4 to end 2007 month 4 gives "(05,55 - 56,07)".
                            if (PreviousMonthCode && !NextMonthCode)
                            {
                                LPText = String.Format("({0} - {1},{2})", LPCodeFirst, LPCodeNextSecond, LPCodeLast);
                            }
                            else
                            {
                                LPText = String.Format("({0},{1} - {2},{3})", LPCodeFirst, LPCodePre, LPCodeNextSecond, LPCodeLast);
                            }
                        }
                        break;
                }
                // incriment the switch         
                SSwitch++;

            }
            while ((SSwitch <= 4) && (SExit == 0));

            return LPText;
        }

        /// <summary>
        /// Maps a YYYYMM value to the letter of its period along with the letters before and after
        /// it; all three stay '\0' outside 198001-200108.
        /// </summary>
        private void get_UK_LP_OldStyleCode(uint? YearMonth, out char LPCode, out char prevLPCode, out char nextLPCode)
        {
            // this function processes UK Old Style Plates
            LPCode = '\0';
            prevLPCode = '\0';
            nextLPCode = '\0';

            // Old Style Model years Jan 1980 - August 2001
            if ((YearMonth < 198001) || (YearMonth > 200108))
            {
                return;
            }

            // Up to 199807 each period runs from month 08 to month 07 of the next year, the first
            // one starting at 198001; later periods are 199808-199902 and then six months each,
            // starting in months 03 and 09. Letters repeat: 'V' covers both 198001-198007 and
            // 199909-200002.
            if ((YearMonth >= 198001) && (YearMonth <= 198007))
            {
                prevLPCode = 'T';
				LPCode = 'V';
				nextLPCode = 'W';
            }

            else if ((YearMonth >= 198008) && (YearMonth <= 198107))
            {
                prevLPCode = 'V';
				LPCode = 'W';
				nextLPCode = 'X';
            }

            else if ((YearMonth >= 198108) && (YearMonth <= 198207))
            {
                prevLPCode = 'W';
				LPCode = 'X';		 
				nextLPCode = 'Y';
            }

            else if ((YearMonth >= 198208) && (YearMonth <= 198307))
            {
                prevLPCode = 'X';
				LPCode = 'Y';		 
				nextLPCode = 'A';

            }

            else if ((YearMonth >= 198308) && (YearMonth <= 198407))
            {
                prevLPCode = 'Y';
				LPCode = 'A';		 
				nextLPCode = 'B';

            }

            else if ((YearMonth >= 198408) && (YearMonth <= 198507))
            {
                prevLPCode = 'A';
				LPCode = 'B';		 
				nextLPCode = 'C';

            }

            else if ((YearMonth >= 198508) && (YearMonth <= 198607))
            {
                prevLPCode = 'B';
				LPCode = 'C';		 
				nextLPCode = 'D';

            }

            else if ((YearMonth >= 198608) && (YearMonth <= 198707))
            {
                prevLPCode = 'C';
				LPCode = 'D';		 
				nextLPCode = 'E';

            }

            else if ((YearMonth >= 198708) && (YearMonth <= 198807))
            {
                prevLPCode = 'D';
				LPCode = 'E';		 
				nextLPCode = 'F';

            }

            else if ((YearMonth >= 198808) && (YearMonth <= 198907))
            {
                prevLPCode = 'E';
				LPCode = 'F';		 
				nextLPCode = 'G';

            }

            else if ((YearMonth >= 198908) && (YearMonth <= 199007))
            {
                prevLPCode = 'F';
				LPCode = 'G';		 
				nextLPCode = 'H';

            }

            else if ((YearMonth >= 199008) && (YearMonth <= 199107))
            {
                prevLPCode = 'G';
				LPCode = 'H';		 
				nextLPCode = 'J';
          
            }

            else if ((YearMonth >= 199108) && (YearMonth <= 199207))
            {
                prevLPCode = 'H';
				LPCode = 'J';		 
				nextLPCode = 'K';

            }

            else if ((YearMonth >= 199208) && (YearMonth <= 199307))
            {
                prevLPCode = 'J';
				LPCode = 'K';		 
				nextLPCode = 'L';

            }

            else if ((YearMonth >= 199308) && (YearMonth <= 199407))
            {
                prevLPCode = 'K';
				LPCode = 'L';		 
				nextLPCode = 'M';

            }

            else if ((YearMonth >= 199408) && (YearMonth <= 199507))
            {
                prevLPCode = 'L';
				LPCode = 'M';		 
				nextLPCode = 'N';
	
            }

            else if ((YearMonth >= 199508) && (YearMonth <= 199607))
            {
                prevLPCode = 'M';
				LPCode = 'N';
				nextLPCode = 'P';

            }

            else if ((YearMonth >= 199608) && (YearMonth <= 199707))
            {
                prevLPCode = 'N';
				LPCode = 'P';		 
				nextLPCode = 'R';

            }

            else if ((YearMonth >= 199708) && (YearMonth <= 199807))
            {
                prevLPCode = 'P';
				LPCode = 'R';		 
				nextLPCode = 'S';
            }

            else if ((YearMonth >= 199808) && (YearMonth <= 199902))
            {
                prevLPCode = 'R';
				LPCode = 'S';		 
				nextLPCode = 'T';
            }

            else if ((YearMonth >= 199903) && (YearMonth <= 199908))
            {
                prevLPCode = 'S';
				LPCode = 'T';		 
				nextLPCode = 'V';
            }

            else if ((YearMonth >= 199909) && (YearMonth <= 200002))
            {
                prevLPCode = 'T';
				LPCode = 'V';		 
				nextLPCode = 'W';
            }

            else if ((YearMonth >= 200003) && (YearMonth <= 200008))
            {
                prevLPCode = 'V';
				LPCode = 'W';		 
				nextLPCode = 'X';
            }

            else if ((YearMonth >= 200009) && (YearMonth <= 200102))
            {
                prevLPCode = 'W';
				LPCode = 'X';		 
				nextLPCode = 'Y';
           }

            else if ((YearMonth >= 200103) && (YearMonth <= 200108))
            {
                // The last period has no following letter, so nextLPCode stays '\0'; the caller's
                // step 2 uses this to switch to the two-digit codes.
                prevLPCode = 'X';
				LPCode = 'Y';		 
				nextLPCode = '\0';
            }

            return;
        }// END --  get_UK_LP_OldStyleCode --

    }
}
