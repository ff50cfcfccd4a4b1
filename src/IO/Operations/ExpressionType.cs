namespace IO.Operations
{
    /// <summary>
    /// Default is the zero value; Face (1) and Chat (2) are the types RPC_FaceShow shows.
    /// </summary>
    public enum ExpressionType{
        Default,
        Face,
        Chat,
        
    }

}
