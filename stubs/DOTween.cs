// Stand-in for DOTween (DG.Tweening): the scripts only name the namespace, so it holds no tweens.
namespace DG.Tweening
{
    internal static class DOTween
    {
    }
}
