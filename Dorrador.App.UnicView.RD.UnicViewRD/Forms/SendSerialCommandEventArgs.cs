/*
 * EventArgs subclass that carries one settable Text string to event handlers.
 */
using System;

namespace Dorrador.App.UnicView.RD.UnicViewRD.Forms
{
    #region SendSerialCommandEventArgs

	public class SendSerialCommandEventArgs : EventArgs
	{
		#region Public Members

		public SendSerialCommandEventArgs()
		{
		}

		/// <summary>
		/// Stays null until assigned, since the constructor sets nothing.
		/// </summary>
		public string Text { get; set; }

		#endregion
	}
	
    #endregion	
}
