/*
 * Identifies a default button; SecondButton is an alias for Cancel, with value 1.
 */
namespace Melroro.BusinessCommon.Views.Examing
{
    public enum DefaultMessageButton
    {
        OK = 0,
        Cancel = 1,

        SecondButton = Cancel
    }
}
