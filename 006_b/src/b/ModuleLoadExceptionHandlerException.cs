using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace b;

/// <summary>
/// The exception that is thrown when a C++ module (a managed assembly containing native code compiled using C++/CLI)
/// throws an exception in its initialization routine.
/// </summary>
[Serializable]
internal class ModuleLoadExceptionHandlerException : ModuleLoadException
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ModuleLoadExceptionHandlerException" /> class for a
	/// given message, inner exception, and failed initializer exception.
	/// </summary>
	/// <param name="message">A message describing the failure to initialize the module.</param>
	/// <param name="innerException">The exception that caused the failed module initialization (the primary exception).</param>
	/// <param name="nestedException">The exception that caused the failed initialization (the nested exception).</param>
	public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
	{
		// Kept apart from InnerException, which holds the primary failure passed to the base
		// constructor.
		NestedException = nestedException;
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ModuleLoadExceptionHandlerException" /> class with serialized data.
	/// </summary>
	/// <param name="info">The <see cref="SerializationInfo" /> object containing the serialized object data.</param>
	/// <param name="context">The <see cref="StreamingContext" /> that indicates the source or destination of the serialized stream.</param>
	protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context) : base(info, context)
	{
		Type typeFromHandle = typeof(Exception);
		// Reads back the value GetObjectData writes under the same key, so both names must stay in
		// step.
		NestedException = (Exception)info.GetValue("NestedException", typeFromHandle);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// Gets or sets the exception that occurred after the primary exception (the nested exception).
	/// </summary>
	/// <remarks>
	/// Unlike the <see cref="Exception.InnerException" /> property, which returns the exception
	/// that caused the current exception, the NestedException property pertains only to
	/// the exception that occurred when the module's initialization routine failed.
	/// </remarks>
	public Exception NestedException
	{
		get
		{
			return nested;
		}
		set
		{
			nested = value;
		}
	}

	/// <summary>
	/// Creates and returns a string representation of the current exception.
	/// </summary>
	/// <returns>A string representation of the exception that caused the module initialization failure.</returns>
	public override string ToString()
	{
		string text;
		// Missing inner or nested exceptions become empty sections rather than failing the
		// formatting.
		if (InnerException != null)
		{
			text = InnerException.ToString();
		}
		else
		{
			text = string.Empty;
		}
		string text2;
		if (NestedException != null)
		{
			text2 = NestedException.ToString();
		}
		else
		{
			text2 = string.Empty;
		}
		// Arguments fill the format as type, message, primary exception text and nested exception
		// text.
		string result = string.Format(ModuleLoadExceptionHandlerException.formatString, new object[]
		{
			GetType(),
			(Message == null) ? string.Empty : Message,
			text,
			text2
		});
		GC.KeepAlive(this);
		return result;
	}

	/// <summary>
	/// Sets the <see cref="SerializationInfo" /> object with the parameter name and additional exception information.
	/// </summary>
	/// <param name="info">The object that holds the serialized object data.</param>
	/// <param name="context">The contextual information about the source or destination.</param>
	/// <exception cref="ArgumentNullException">
	/// The <paramref name="info" /> parameter is a null reference (Nothing in Visual Basic).
	/// </exception>
	[SecurityCritical]
#pragma warning disable SYSLIB0051 // Type or member is obsolete
	public override void GetObjectData(SerializationInfo info, StreamingContext context)
#pragma warning restore SYSLIB0051 // Type or member is obsolete
	{
		// Base data is written first so the standard exception fields are restored along with the
		// nested one.
		base.GetObjectData(info, context);
		Type typeFromHandle = typeof(Exception);
		Exception nestedException = NestedException;
		// Stored with the declared type Exception so a null nested exception still round-trips.
		info.AddValue("NestedException", nestedException, typeFromHandle);
		GC.KeepAlive(this);
	}

	/// <summary>
	/// The format used to describe the primary and nested exceptions.
	/// </summary>
	private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

	/// <summary>
	/// Specifies the exception that occurred after the primary exception.
	/// </summary>
	private Exception nested;
}
