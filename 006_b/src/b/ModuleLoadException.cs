using System;
using System.Runtime.Serialization;

namespace b;

/// <summary>
/// The exception that is thrown when the loading of a C++ module (a managed assembly that contains
/// native code that was compiled using C++/CLI) into a process fails.
/// </summary>
[Serializable]
internal class ModuleLoadException : Exception
{
	/// <summary>
	/// Initializes a new instance of the <see cref="ModuleLoadException" /> class with serialized data.
	/// </summary>
	/// <param name="info">The <see cref="SerializationInfo" /> object containing the serialized object data.</param>
	/// <param name="context">The <see cref="StreamingContext" /> that indicates the source or destination of the serialized stream.</param>
	protected ModuleLoadException(SerializationInfo info, StreamingContext context) : base(info, context)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ModuleLoadException" /> class for a given failed module load
	/// and inner exception.
	/// </summary>
	/// <param name="message">A message describing the failure to load the module.</param>
	/// <param name="innerException">The exception that caused the failed module load.</param>
	public ModuleLoadException(string message, Exception innerException) : base(message, innerException)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="ModuleLoadException" /> class for a given failed module load.
	/// </summary>
	/// <param name="message">A message describing the failure to load the module.</param>
	public ModuleLoadException(string message): base(message)
	{
	}

	/// <summary>
	/// Message prefix for a failure that happened while an earlier module load failure was being
	/// handled.
	/// </summary>
	public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";
}
