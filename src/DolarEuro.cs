/// <summary>
/// The price of an in-app purchase tier in dollars and in euros (Tiers).
/// </summary>
public class DolarEuro
{
    public double dolar;

    public double euro;

    public DolarEuro(double dolar, double euro)
    {
        this.dolar = dolar;
        this.euro = euro;
    }
}
