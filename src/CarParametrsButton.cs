/// <summary>
/// Menu button whose touch raises or lowers one stat of the current car; type picks the stat,
/// change_type the direction, and any other change_type does nothing.
/// </summary>
public class CarParametrsButton : MenuButton
{
    public CarStatEnum type;

    public CarParametrsButtonType change_type;

    private carStat carStat
    {
        get
        {
            return CurrentCar.car.CarStat(this.type);
        }
    }

    public override void OnTouch()
    {
        if (this.change_type == CarParametrsButtonType.Increse)
        {
            this.carStat.Increse();
        }
        if (this.change_type == CarParametrsButtonType.Decrese)
        {
            this.carStat.Decrese();
        }
    }
}
