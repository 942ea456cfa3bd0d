// Stand-in for the ScreenshotManager plug-in: saves a texture into the phone's gallery folder, here
// /storage/emulated/0/DCIM/<album>/, as a JPEG written with StbImageWriteSharp.
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
	public static void SaveImage(Texture2D texture, string fileName, string albumName, string fileType)
	{
		string folder = "/storage/emulated/0/DCIM/" + albumName + "/";
		Directory.CreateDirectory(folder);
		byte[] rgb = new byte[texture.width * texture.height * 3];
		for (int y = 0; y < texture.height; y++)
			for (int x = 0; x < texture.width; x++)
			{
				Color c = texture.GetPixel(x, texture.height - 1 - y);
				int i = (y * texture.width + x) * 3;
				rgb[i] = (byte)(Mathf.Clamp01(c.r) * 255);
				rgb[i + 1] = (byte)(Mathf.Clamp01(c.g) * 255);
				rgb[i + 2] = (byte)(Mathf.Clamp01(c.b) * 255);
			}
		using (FileStream file = File.Create(folder + fileName))
			new StbImageWriteSharp.ImageWriter().WriteJpg(rgb, texture.width, texture.height, StbImageWriteSharp.ColorComponents.RedGreenBlue, file, 90);
		Debug.Log("ScreenshotManager: saved " + folder + fileName);
	}
}
