/*
 * Callback signature for download progress, given as bytes loaded out of bytes to load.
 */
namespace App
{
	internal delegate void DownloadProgressHandler(int bytesLoaded, int bytesToLoad);
}
