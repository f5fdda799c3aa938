using ConfigSuite.ProjectSettings.LogLevel;
using Kernel.Configuration;
using Kernel.Messages;
using System;

namespace Kernel.Helpers
{
	public class BuildLogger : Logger
	{
		/// <summary>
		/// Every overload ends up here, so all entries go to the build output rather than the
		/// runtime message list.
		/// </summary>
		private static MessageType _messageType = MessageType.BuildOutput;
		private static bool _runtimeLog = false;

		/// <summary>
		/// Log the <see cref="MessageData"/> with the provided build severity to the build message listbox
		/// </summary>
		/// <param name="msg">The message to log</param>
		/// <param name="severity">The severity of the log</param>
		new public static void Log(MessageSeverity severity, String msg)
		{
			// Messages wrapped from a plain string always carry Local as their source.
			Log(severity, new MessageData(msg, RuntimeSource.Local));
		}

		/// <summary>
		/// Log the <see cref="MessageData"/> with the provided build severity to the build message listbox
		/// </summary>
		/// <param name="msg">The message to log</param>
		/// <param name="severity">The severity of the log</param>
		new public static void Log(MessageSeverity severity, MessageData msg)
		{
			// Overwrites any severity already on the message; the caller's instance is changed.
			msg.m_Severity = severity;
			Log(msg);
		}

		/// <summary>
		/// Log the <see cref="MessageData"/> to the build message listbox
		/// </summary>
		/// <param name="msg">The message to log</param>
		new public static void Log(MessageData msg)
		{
			//all builds are temporary
			Logger.Log(msg, _messageType, _runtimeLog);
		}
	}
}
