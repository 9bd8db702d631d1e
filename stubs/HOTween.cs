// A stand-in for HOTween: DragTransform only imports its namespace, which needs one type to exist.
namespace Holoville.HOTween
{
	public static class HOTween
	{
	}
}
