namespace _CargarNumHexa
{
    /// <summary>
    /// The number pad with the hexadecimal letters A to F added.
    /// </summary>
    public class CargarNumHexa : _CargarNum.CargarNum
    {
        public CargarNumHexa(string Title, string Value)
            : base(Title, Value)
        {
            AddKeys("ABCDEF");
        }
    }
}
