/*
 * Copies a texture's pixels once and returns colours by coordinate, clamping out-of-range
 * coordinates to the nearest edge.
 */
using UnityEngine;

internal class BitmapData
{
	private Color[] pixels;

	public int height;
	public int width;

	public BitmapData(Texture2D texture)
	{	
		this.height = texture.height;
		this.width = texture.width;		
		this.pixels = texture.GetPixels();
	}

	public Color getPixelColor(int x, int y)
	{
		
		if (x >= width)
		{
			x = width-1;
		}
		if (y >= height)
		{
			y = height-1;
		}
		if (x < 0)
		{
			x = 0;
		}
		if (y < 0)
		{
			y = 0;
		}
        // Row-major lookup: with width 4, pixel (1, 2) gives index 2*4+1 = 9.
        int index = (y * width) + x;
		return this.pixels[index];	
		
	}	
}
