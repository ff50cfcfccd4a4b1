namespace IO.Operations
{
    /// <summary>
    /// Default is the only member and also the zero value.
    /// </summary>
    public enum ExpressionType{
        Default,
        
    }

}
