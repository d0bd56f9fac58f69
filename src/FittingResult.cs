using System.Drawing;

namespace ZalleRo.FittingApp.Fentanix
{
    /// <summary>
    /// used to hold the calculation result (fitting_formula) of a single program.
    /// </summary>
    public class FittingResult
    {
        /// <summary>
        /// Which message fields get filled depends on the constructor; the others stay null.
        /// </summary>
        public bool Success;
        public string Message;
        public string DetailMessage;
        public Image Image;
        /// <summary>
        /// if this property is set to false the message is not shown
        /// </summary>
        public bool ShowMessage = true;

        /// <summary>
        /// contructor
        /// </summary> 
        public FittingResult(bool success, string message)
        {
            Success = success;
            Message = message;
        }

        public FittingResult(bool success, string message,string detailMessage)
        {
            Success = success;
            Message = message;
            DetailMessage = detailMessage;
        }

        public FittingResult(bool success, string message, Image image)
        {
            Success = success;
            Message = message;
            Image = image;
        }

        public FittingResult(bool success, string message, Image image, bool showMessage)
        {
            Success = success;
            Message = message;
            Image = image;
            // Only this constructor can turn ShowMessage off.
            ShowMessage = showMessage;
        }
    }
}
