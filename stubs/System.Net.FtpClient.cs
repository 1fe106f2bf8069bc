// Stand-in for the System.Net.FtpClient package, which no registry here serves. dummyReader
// names its namespace in a using and calls none of its members, so this declares the
// namespace alone.
namespace System.Net.FtpClient
{
}
