/*
 * Keeps the local shopping list as ListShop rows through one sqlite-net async connection opened
 * per repository.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Prilarex.Sqlite.Models;
using SQLite;

namespace Prilarex.Sqlite.ShopListRepository
{
    /// <summary>
    /// The local shopping list in the app's SQLite database.
    /// </summary>
    public class ShopRepository
    {
        private readonly SQLiteAsyncConnection _connection;

        public ShopRepository(string dbPath)
        {
            _connection = new SQLiteAsyncConnection(dbPath);
            // Wait blocks the constructor until the table is created, and an existing table is
            // kept. A failure surfaces as an AggregateException.
            _connection.CreateTableAsync<ListShop>().Wait();
        }

        /// <summary>
        /// sqlite-net fills the new auto-increment ID into product, and the task's value is the row
        /// count.
        /// </summary>
        public Task<int> AddNewProductAsync(ListShop product) => _connection.InsertAsync(product);

        public Task<List<ListShop>> GetAllProductAsync() => _connection.Table<ListShop>().ToListAsync();

        public Task<int> UpdateItemAsync(ListShop product) => _connection.UpdateAsync(product);

        /// <summary>
        /// Deletes by primary key; the result is 0 when no row has that id.
        /// </summary>
        public Task<int> RemoveProductAsync(int id) => _connection.DeleteAsync<ListShop>(id);

        public Task<int> DeleteAllListaAsync() => _connection.DeleteAllAsync<ListShop>();
    }
}
