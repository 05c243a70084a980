/// <summary>
/// Holds the Promo to show in the menu and in pause. Promo.None (-1) shows none.
/// </summary>
public class Manager_CrossPromotion
{
    public Promo promoMenu = Promo.None;
    public Promo promoPause = Promo.None;

    public void SetPromoMenuID(int id)
    {
        promoMenu = (Promo)id;
    }

    public void SetPromoPauseID(int id)
    {
        promoPause = (Promo)id;
    }
}
