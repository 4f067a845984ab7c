// Stand-in for DOTween: only the namespace, which Gameplay_Redirect imports; nothing in it is used.
namespace DG.Tweening
{
}
