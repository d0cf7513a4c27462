/*
 * Declares a contract for dialogs that each keep a link to a previous dialog.
 */
namespace Activate
{
    public interface IDlgChain
    {
        IDlgChain ShowDialog();

        void Init(IDlgChain previous_form, int x, int y, int shift_x, int shift_y);

        void Close();

        IDlgChain getPreviousForm();
    }
}
