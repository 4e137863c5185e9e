// Stand-in for the DOTween tweening library: its namespace, which the scripts name only in using lines.
namespace DG.Tweening
{
	public static class DOTween { }
}
