using System.IO;

/// <summary>
/// Growable byte buffer that is written through a BinaryWriter.
/// </summary>
internal class ByteArray
{
	private MemoryStream stream;
	private BinaryWriter writer;

	public ByteArray()
	{
		// Create the Stream instance.
		this.stream = new MemoryStream();

        // Create the Writer instance.
        this.writer = new BinaryWriter(this.stream);
    }

	public void writeByte(byte value)
	{
        this.writer.Write(value);        
    }


	// Method to fetch all the data in the ByteArray.
    public byte[] GetAllBytes()
    {
        // Create the byte array.
        byte[] result = new byte[this.stream.Length];

        // Reset the read head on the MemoryStream.
        this.stream.Position = 0;

        // Read from the stream.
        this.stream.Read(result, 0, result.Length);

        // Return the data.
        return result;
    }
}
