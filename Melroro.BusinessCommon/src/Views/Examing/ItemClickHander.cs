/*
 * Callback receiving the base number and sub-number of a clicked item.
 */
namespace Melroro.BusinessCommon.Views.Examing
{
    public delegate void ItemClickHander(int baseNumber, int subNumber);
}
