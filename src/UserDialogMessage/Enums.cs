/*
 * Enums for the dialog cancel button style and whether a dialog message has an image.
 */
namespace UserDialogMessage
{
    public enum TypeCancelButton
    {
        Red = 0,
        Default
    }

    public enum TypeUserDialogMessage
    {
        Empty = 0,
        WithImage = 1,

    }
}
