/// <summary>
/// Provides constant information about this assembly and its build.
/// </summary>
internal sealed class ThisAssembly
{
	/// <summary>
	/// Being const, these values are compiled into each calling assembly, so changing one needs
	/// those callers rebuilt to see the new value.
	/// </summary>
	internal const string Title = "SelmeRa AssayManager";
	internal const string AssemblyVersion = "2.1.1.0";
	internal const string FileVersion = "2.1.1.1";
	internal const string InformationalVersion = "2.1.1.125";
	internal const string Company = "Example Diagnostics GmbH";
	internal const string Product = "SelmeRa AssayManager";
	internal const string Copyright = "Copyright © 2019 Example Diagnostics GmbH";
	internal const string Trademark = "";
	internal const string Culture = "";
	internal const string Description = "";
	internal const string Configuration = "";
	/// <summary>
	/// BuildDate and RevisionDate are plain strings in different date formats, so code comparing
	/// them must parse each format separately.
	/// </summary>
	internal const string BuildDate = "Tue Apr 09 13:14:31 CEST 2019";
	internal const string BuildNumber = "125";
	internal const string RevisionDate = "2019/01/30 02:53:00";
	internal const string Revision = "60684";

	/// <summary>
	/// The private constructor blocks instances, so the class is used only through its constants.
	/// </summary>
	private ThisAssembly()
	{
	}
}
