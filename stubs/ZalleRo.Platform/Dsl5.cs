// Stand-in for the DSL v5 fitting formula library's entry points that the GUI calls (global
// namespace, as the library's wrapper class is). Only its about text is used.
public static class Dsl5
{
	/// <summary>Copyright text of the formula library; ends with a space so text can follow it.</summary>
	public static string GetAboutText()
	{
		return "DSL v5 fitting formula (stand-in library). Copyright (c) the formula authors. ";
	}
}
