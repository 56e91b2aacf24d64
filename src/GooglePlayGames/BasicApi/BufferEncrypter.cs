namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// An encryption method for encrypting data written to storage.
    /// The first parameter is a flag indicating whether to encrypt (true) or decrypt (false).
    /// The second parameter is the data to be transformed.
    /// </summary>
    public delegate byte[] BufferEncrypter(bool encrypt, byte[] data);

}
