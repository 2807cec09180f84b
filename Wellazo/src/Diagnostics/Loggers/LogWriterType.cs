/*
 * Turns a stored writer-kind number into a new log writer; callers take one of the static
 * instances and call Create.
 */
using System;
using Wellazo.DesignPatterns;

namespace Wellazo.Diagnostics.Loggers
{
	public class LogWriterType : IFactoryMethod<ILogWriter>
	{
		private readonly int type;
		public static readonly LogWriterType FileWriter = new LogWriterType((int)WriterType.File);
		public static readonly LogWriterType ConsoleWriter = new LogWriterType((int)WriterType.Console);

		protected LogWriterType(int type)
		{
			this.type = type;
		}

		public ILogWriter Create()
		{
			// Only File yields a writer; ConsoleWriter and every other kind fall through to null.
			switch ((WriterType)type)
			{
				case WriterType.File:
					return new FileWriter();
				default:
					return null;
			}
		}

		public enum WriterType
		{
			File,
			Console,
			Debug,
			Trace,
			Response,
			Event,
			Xml,
			Database
		}
	}
}
