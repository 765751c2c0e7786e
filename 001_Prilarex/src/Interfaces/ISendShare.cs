/*
 * Takes a branch number and a digital flag, the same pair that StoreEncartes and Store carry.
 */
namespace Prilarex.Interfaces
{
    public interface ISendShare
    {
        void SendShare(int filial, bool digital);
    }
}
