public class itemBase
{
    public itemData itemRef;
}
