// Stand-in for the DOTween tweening library (DG.Tweening), which is not here: TrafficController only
// names the namespace, and a namespace exists for another assembly only with a type in it.
namespace DG.Tweening {

	internal static class DOTween {
	}
}
