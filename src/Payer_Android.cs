/// <summary>
/// Carrier billing on the phone for the SIM's carrier, through AndriodFunc; the platform answers
/// on Payer_OSCB.
/// </summary>
public class Payer_Android
{
    private string simName;

    public Payer_Android(string simName)
    {
        this.simName = simName;
    }

    public void pay(int slot, int count)
    {
        AndriodFunc.call("pay", simName, slot, count);
    }
}
