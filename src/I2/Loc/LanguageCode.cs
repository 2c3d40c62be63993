/*
 * Localization enums. AutoTranslated_All is 255, so all flag bits are set, including those of the
 * other two flags.
 */
using UnityEngine;

namespace I2.Loc
{
	public enum TranslationFlag { AutoTranslated_Normal=1, AutoTranslated_Touch=2, AutoTranslated_All=255 };

	public enum eSpreadsheetUpdateMode {
		None,
		Replace,
		Merge,
		AddNewTerms,
	};
}
