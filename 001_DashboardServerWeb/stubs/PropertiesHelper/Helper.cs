// Stand-in for the maker's PropertiesHelper (not available here).
using System;

namespace PropertiesHelper
{
    public static class Helper
    {
        /// <summary>Parses an enum member name (case is ignored); an unknown name throws.</summary>
        public static object ParseEnum(Type enumType, string value)
        {
            return Enum.Parse(enumType, value, true);
        }
    }
}
