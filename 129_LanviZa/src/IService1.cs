/*
 * Declares two WCF operations: one takes an integer, the other echoes a CompositeType.
 */
using System.ServiceModel;

namespace LanviZa
{
    [ServiceContract]
    public interface IService1
    {
        [OperationContract]
        string GetData(int value);

        [OperationContract]
        CompositeType GetDataUsingDataContract(CompositeType composite);
    }
}
