 
/// <summary>
/// Contract for objects that release the data they hold through DisposeData.
/// </summary>
public interface IDisposeData
{
     void DisposeData();
}
