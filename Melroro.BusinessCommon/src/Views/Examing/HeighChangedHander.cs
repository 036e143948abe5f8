/*
 * Callback reporting a UCTypeChoose sender and the size by which it changed.
 */
namespace Melroro.BusinessCommon.Views.Examing
{
    public delegate void HeighChangedHander(UCTypeChoose sender, int changedSize);
}
