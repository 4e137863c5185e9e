/// <summary>
/// A few helper methods that are used to prevent code repetition.
/// </summary>

public static class SpHelper
{
	/// <summary>
	/// Shared float divider. Returns 0 if divider is zero instead of NaN.
	/// </summary>

	static public float Divide (float a, float b)
	{
		// Divide(6, 0) gives 0 and Divide(6, 3) gives 2. Only a divisor of exactly zero is caught.
		return b != 0.0f ? (a / b) : 0;
	}
}
