/// <summary>
/// A stack of something the player holds: how many, its id, and what it is.
/// </summary>
public class itemPackObj<T>
{
    public int count;
    public int uuID;
    public T item_data;
}
