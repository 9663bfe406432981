namespace RALVIDOR.Base
{
    /// <summary>
    /// The product a License is issued for; like Client, its value is set only by the constructor.
    /// </summary>
    public class Product
    {
        string name = string.Empty;

        public Product()
        {
            name = string.Empty;
        }
        public Product(string _name)
        {
            name = _name;
        }
        public string getName() { return name; }
    }
}
