internal partial class Module1
{
	/// <summary>
	/// DL_Dxf's destructor.
	/// </summary>
	internal unsafe static void ajq(DL_Dxf* self)
	{
	}
}
