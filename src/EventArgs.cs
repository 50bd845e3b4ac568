using System;

namespace ZENVOFEN.Software.AudioVideoRipper
{
	/// <summary>
	/// Wrapper for System.EventArgs. Holds a typed value.
	/// </summary>
	/// <typeparam name="T">The type of value to hold.</typeparam>
	public class EventArgs<T> : EventArgs
	{
		/// <summary>
		/// Set only by the constructor, so the wrapped value cannot change after the args are
		/// created.
		/// </summary>
		private T m_value;

		/// <summary>
		/// The value that the EventArgs wrap.
		/// </summary>
		public T Value
		{
			get { return m_value; }
		}

		/// <summary>
		/// EventArgs construcor.
		/// </summary>
		/// <param name="value">Value of type T to wrap.</param>
		public EventArgs(T value)
		{
			m_value = value;
		}
	}
}
