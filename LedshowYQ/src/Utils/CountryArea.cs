/*
 * Models a place hierarchy as nested lists: CountryModel holds AdministrativeBelongingModel
 * entries, each of those holds DistrictModel entries through Dirests, and each district holds
 * AreaModel entries through Areas. Every level overrides ToString so that list controls can show
 * it directly. The three lower levels return ShowText, which callers must fill themselves, while a
 * country picks its Chinese or English name from its code. Nothing here loads data or creates the
 * child lists, so any of them may be null.
 */
namespace LedshowYQ.Utils
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// 国外
    /// </summary>
    public class CountryModel
    {
        /// <summary>
        /// CodeStr is backed by _countryCode; ToString compares this value.
        /// </summary>
        private string _countryCode;
        public string CodeStr { get { return _countryCode; } set { _countryCode = value; } }

        private string _countryName;
        public string CountryName { get { return _countryName; } set { _countryName = value; } }

        private string _countryEnName;
        public string CountryEnName { get { return _countryEnName; } set { _countryEnName = value; } }

        private string _countryCHTName;
        public string CountryCHTName { get { return _countryCHTName; } set { _countryCHTName = value; } }

        private string _continents;
        public string Continents { get { return _continents; } set { _continents = value; } }

        private IList<AdministrativeBelongingModel> _administrativeBelongings;
        /// <summary>
        /// Starts out null; nothing in this class creates the list.
        /// </summary>
        public IList<AdministrativeBelongingModel> AdministrativeBelongings { get { return _administrativeBelongings; } set { _administrativeBelongings = value; } }

        public override string ToString()
        {
            // The comparison is exact and case-sensitive. "CN" gives CountryName, while "cn" or
            // any other code gives CountryEnName. A null CodeStr throws, and CountryCHTName is
            // never used here.
            return CodeStr.Equals("CN") ? CountryName : CountryEnName;
        }
       
    }
    /// <summary>
    /// 行政区划
    /// </summary>
    public class AdministrativeBelongingModel
    {
        private string _countryName;
        /// <summary>
        /// Country name and code are stored on each region as plain strings; nothing here links
        /// them back to a CountryModel.
        /// </summary>
        public string CountryName { get { return _countryName; } set { _countryName = value; } }

        private string _countryCode;
        public string CountryCode { get { return _countryCode; } set { _countryCode = value; } }

        /// <summary>
        /// 行政区划
        /// </summary>
        private string _administrativeBelonging;
        public string AdministrativeBelonging { get { return _administrativeBelonging; } set { _administrativeBelonging = value; } }

        /// <summary>
        /// 行政区划英文 
        /// </summary>
        private string _administrativeBelongingEn;
        public string AdministrativeBelongingEn { get { return _administrativeBelongingEn; } set { _administrativeBelongingEn = value; } }


        /// <summary>
        /// 行政区划简写大写
        /// </summary>
        private string _abbreviation;
        public string Abbreviation { get { return _abbreviation; } set { _abbreviation = value; } }

        /// <summary>
        /// 时区
        /// </summary>
        private string _timezone;
        /// <summary>
        /// Kept as free text; its format is not checked here.
        /// </summary>
        public string Timezone { get { return _timezone; } set { _timezone = value; } }



        private string _showText;
        /// <summary>
        /// ToString returns this value, so a region with no ShowText shows as null.
        /// </summary>
        public string ShowText { get { return _showText; } set { _showText = value; } }

        private IList<DistrictModel> _dirests;
        /// <summary>
        /// The districts under this region; this list may be null until a caller sets it.
        /// </summary>
        public IList<DistrictModel> Dirests { get { return _dirests; } set { _dirests = value; } }
        public override string ToString()
        {
            return ShowText;
        }
    }
    /// <summary>
    /// 行政区划
    /// </summary>
    public class DistrictModel
    {
        /// <summary>
        /// 行政区划
        /// </summary>
        private string _administrativeBelonging;
        public string AdministrativeBelonging { get { return _administrativeBelonging; } set { _administrativeBelonging = value; } }

        /// <summary>
        /// 行政区划英文 
        /// </summary>
        private string _administrativeBelongingEn;
        public string AdministrativeBelongingEn { get { return _administrativeBelongingEn; } set { _administrativeBelongingEn = value; } }

        /// <summary>
        /// 行政等级
        /// </summary>
        private string _cityLevel;
        /// <summary>
        /// Administrative level stored as text; no set of allowed values is enforced here.
        /// </summary>
        public string CityLevel { get { return _cityLevel; } set { _cityLevel = value; } }


        private string _showText;
        public string ShowText { get { return _showText; } set { _showText = value; } }
        private IList<AreaModel> _areas;
        /// <summary>
        /// The areas under this district; this list may be null until a caller sets it.
        /// </summary>
        public IList<AreaModel> Areas { get { return _areas; } set { _areas = value; } }
        public override string ToString()
        {
            return ShowText;
        }
    }

    /// <summary>
    /// Bottom level of the hierarchy, with no child list.
    /// </summary>
    public class AreaModel
    {
        private string _cityid;
        public string CityID { get { return _cityid; } set { _cityid = value; } }

        private string _cityName;
        public string CityName { get { return _cityName; } set { _cityName = value; } }

        private string _cityEnName;
        public string CityEnName { get { return _cityEnName; } set { _cityEnName = value; } }

        /// <summary>
        /// 地区简写大写
        /// </summary>
        private string _abbreviation;
        public string Abbreviation { get { return _abbreviation; } set { _abbreviation = value; } }

        private string _showText;
        public string ShowText { get { return _showText; } set { _showText = value; } }

        public override string ToString()
        {
            // Display relies entirely on ShowText, so the caller must set it for an area to show
            // any text.
            return ShowText;
        }
    }
}
