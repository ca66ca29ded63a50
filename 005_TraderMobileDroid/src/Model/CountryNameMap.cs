/*
 * Maps the same lower-case country identifiers used by CountryFlagMap to Chinese display names.
 * Unknown identifiers yield an empty string.
 */
using System.Collections.Generic;

namespace TraderMobileDroid.Model
{
	public class CountryNameMap
	{
		/// <summary>
		/// Keys and their order mirror the flag table. A country added to one table needs an entry
		/// in the other, or it gets an empty name or the default flag.
		/// </summary>
		private static Dictionary<string, string> countryIdToName = new Dictionary<string, string>()
		{
			// asia
			{"china", "中国"},
			{"hongkong", "香港"},
			{"taiwan", "台湾"},
			{"japan", "日本"},
			{"singapore", "新加坡"},
			{"southkorea", "韩国"},
			{"indea", "印度"},
			{"thailand", "泰国"},
			{"indonesia", "印尼"},
			{"iran", "伊朗"},
			{"iraq", "伊拉克"},
			{"kuwait", "科威特"},
			{"saudiarabia", "沙特阿拉伯"},
			{"israel", "以色列"},
			{"turkey", "土耳其"},

			// EU
			{"europeanunion", "欧盟"},
			{"germany", "德国"},
			{"france", "法国"},
			{"spain", "西班牙"},
			{"portugal", "葡萄牙"},
			{"italy", "意大利"},
			{"belgium", "比利时"},
			{"sweden", "瑞典"},
			{"austria", "奥地利"},
			{"greece", "希腊"},
			{"luxembourg", "卢森堡"},

			{"ukraine", "乌克兰"},
			{"russia", "俄国"},
			{"switzerland", "瑞士"},
			{"uk", "英国"},

			// am, oc, af
			{"usa", "美国"},
			{"canada", "加拿大"},
			{"australia", "澳大利亚"},
			{"newzealand", "新西兰"},
			{"southafrica", "南非"},
			{"egypt", "埃及"},
			{"libya", "利比亚"},

			// south am
			{"brazil", "巴西"},
			{"argentina", "阿根廷"},
			{"chile", "智利"},
			{"venezuela", "委内瑞拉"},
			{"peru", "秘鲁"},
		};

		public static string GetCountryName(string countryId)
		{
			// Matching is case-sensitive, and a null identifier throws ArgumentNullException.
			if (countryIdToName.ContainsKey(countryId))
			{
				return countryIdToName[countryId];
			}
			else
			{
				return "";
			}
		}
	}
}
