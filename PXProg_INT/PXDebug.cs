/*
 * Provides a static WriteLine that accepts a string and discards it without output.
 */
using System;
using System.Windows.Forms;

namespace GalveRix
{	
	public class PXDebug
	{
        public static void WriteLine(String str)
        {
        }
    }
}
