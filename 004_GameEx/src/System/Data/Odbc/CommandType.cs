/*
 * Internal delegate signatures for handlers of ODBC info-message, row-updated and row-updating
 * events, each passed the sender and its typed event arguments.
 */
namespace System.Data.Odbc;

internal delegate void OdbcInfoMessageEventHandler(object sender, OdbcInfoMessageEventArgs e);

internal delegate void OdbcRowUpdatedEventHandler(object sender, OdbcRowUpdatedEventArgs e);

internal delegate void OdbcRowUpdatingEventHandler(object sender, OdbcRowUpdatingEventArgs e);
