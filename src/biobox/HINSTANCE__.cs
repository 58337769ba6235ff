/// <summary>
/// Value type holding a single int field and nothing else.
/// </summary>
internal struct HINSTANCE__
{
	public int unused;
}
