namespace Prilarex.ModelS
{
    /// <summary>
    /// The outcome of a like or a share.
    /// </summary>
    public class LogResult
    {
        public bool Sucess { get; set; }
        public string Message { get; set; }
    }

    public class DetalhesLogResult
    {
        public int Codigo { get; set; }
        public string Texto { get; set; }
    }
}
