/*
 * Carries an ErrorNo value to handlers of an error event; the value is set once in the constructor
 * and is read-only afterwards.
 */
using System;

namespace JalvoRia.VBBarCode
{
    public class BarCodeErrorEventArgs : System.EventArgs
    {
        readonly ErrorNo errorNo;
        public BarCodeErrorEventArgs(ErrorNo errorNo)
        {
            this.errorNo = errorNo;
        }

        public ErrorNo ErrorNo
        {
            get
            {
                return errorNo;
            }
        }
    }
}
