/// <summary>
/// Holds an int; the default value holds 0.
/// </summary>
public struct SafeInt
{
	int val;

	public void setVal(int pVal)
	{
		val = pVal;
	}

	public int getVal()
	{
		return val;
	}
}
