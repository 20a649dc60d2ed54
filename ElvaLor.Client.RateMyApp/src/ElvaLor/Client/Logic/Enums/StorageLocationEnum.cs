namespace ElvaLor.Client.Logic.Enums {
    /// <summary>
    /// Where a stored property lives on the client.
    /// </summary>
    public enum StorageLocationEnum {
        LOCAL
    }
}
