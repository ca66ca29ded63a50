/*
 * Maps lower-case country identifiers to drawable flag resources, returning a default flag for
 * unknown identifiers. It has the same keys as CountryNameMap, so a single identifier selects both
 * a flag and a display name.
 */
using System.Collections.Generic;

namespace TraderMobileDroid.Model
{
	public static class CountryFlagMap
	{
		/// <summary>
		/// Keys are whole lower-case words with no spaces, for example "southkorea" or
		/// "europeanunion". The default comparer is case-sensitive, so "China" would not match
		/// "china".
		/// </summary>
		private static Dictionary<string, int> countryToFlag = new Dictionary<string, int>
		{
			// asia
			{"china", Resource.Drawable.country_flag_China},
			{"hongkong", Resource.Drawable.country_flag_HongKong},
			{"taiwan", Resource.Drawable.country_flag_Taiwan},
			{"japan", Resource.Drawable.country_flag_Japan},
			{"singapore", Resource.Drawable.country_flag_Singapore},
			{"southkorea", Resource.Drawable.country_flag_SouthKorea},
			{"indea", Resource.Drawable.country_flag_Indea},
			{"thailand", Resource.Drawable.country_flag_Thailand},
			{"indonesia", Resource.Drawable.country_flag_Indonesia},
			{"iran", Resource.Drawable.country_flag_Iran},
			{"iraq", Resource.Drawable.country_flag_Iraq},
			{"kuwait", Resource.Drawable.country_flag_Kuwait},
			{"saudiarabia", Resource.Drawable.country_flag_SaudiArabia},
			{"israel", Resource.Drawable.country_flag_Israel},
			{"turkey", Resource.Drawable.country_flag_Turkey},

			// EU
			{"europeanunion", Resource.Drawable.country_flag_EuropeanUnion},
			{"germany", Resource.Drawable.country_flag_Germany},
			{"france", Resource.Drawable.country_flag_France},
			{"spain", Resource.Drawable.country_flag_Spain},
			{"portugal", Resource.Drawable.country_flag_Portugal},
			{"italy", Resource.Drawable.country_flag_Italy},
			{"belgium", Resource.Drawable.country_flag_Belgium},
			{"sweden", Resource.Drawable.country_flag_Sweden},
			{"austria", Resource.Drawable.country_flag_Austria},
			{"greece", Resource.Drawable.country_flag_Greece},
			{"luxembourg", Resource.Drawable.country_flag_Luxembourg},

			{"ukraine", Resource.Drawable.country_flag_Ukraine},
			{"russia", Resource.Drawable.country_flag_Russia},
			{"switzerland", Resource.Drawable.country_flag_Switzerland},
			{"uk", Resource.Drawable.country_flag_UK},

			// am, oc, af
			{"usa", Resource.Drawable.country_flag_USA},
			{"canada", Resource.Drawable.country_flag_Canada},
			{"australia", Resource.Drawable.country_flag_Australia},
			{"newzealand", Resource.Drawable.country_flag_NewZealand},
			{"southafrica", Resource.Drawable.country_flag_SouthAfrica},
			{"egypt", Resource.Drawable.country_flag_Egypt},
			{"libya", Resource.Drawable.country_flag_Libya},

			// south am
			{"brazil", Resource.Drawable.country_flag_Brazil},
			{"argentina", Resource.Drawable.country_flag_Argentina},
			{"chile", Resource.Drawable.country_flag_Chile},
			{"venezuela", Resource.Drawable.country_flag_Venezuela},
			{"peru", Resource.Drawable.country_flag_Peru},
		};


		/// <summary>
		/// A null identifier makes ContainsKey throw ArgumentNullException.
		/// </summary>
		public static int GetResIdByCountryId(string countryId)
		{
			if (countryToFlag.ContainsKey(countryId))
			{
				return countryToFlag[countryId];
			}
			else
			{
				// Any identifier missing from the table, including different casing, falls back to
				// this drawable.
				return Resource.Drawable.country_flag_Default; // default
			}
		}
	}
}
