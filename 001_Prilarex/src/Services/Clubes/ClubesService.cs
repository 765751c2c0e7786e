/*
 * Provides club operations by passing each asynchronous call straight to a repository built in the
 * constructor, while the full club list is read from a cache.
 */
using System;
using System.Collections.Generic;

using Prilarex.Contracts.Repository;
using Prilarex.Models;
using System.Threading.Tasks;
using Prilarex.Models.ClubesLista;
using Prilarex.Repository;
using Prilarex.Services.BaseChacheService;

namespace Prilarex.Services.Clubes
{
    public class ClubesService : IClubeService
    {
		/// <summary>
		/// Assigned only in the parameterless constructor, so each instance gets its own
		/// GenericRepository rather than an injected one.
		/// </summary>
		private readonly IGenericRepository _genericRepository;

		public ClubesService()
		{
            _genericRepository = new GenericRepository();
		}

		public IEnumerable<ClubeClasses> GetAllClubs()
		{
            // Creates a new BaseService, reads the "ClubesAll" cache entry and blocks on Result,
            // so the caller waits synchronously for the list.
            return new BaseService().GetFromCache<List<ClubeClasses>>("ClubesAll").Result;
		}

		/// <summary>
		/// Passes urlBase and idcript unchanged and returns the repository's Response without
		/// checking it.
		/// </summary>
		public async Task<Response> ClubesAsync(string urlBase, string idcript)
		{
            return await _genericRepository.ClubesAsync(urlBase, idcript);
		}

        public async Task<DataClube> GetInfoClubes(string urlBase, string idcript, string idClube)
        {
            return await _genericRepository.GetInfoClubes(urlBase, idcript, idClube);
        }

		public async Task<Response> GetListSearchClube(string urlBase, string id_cript, string idClube, string pesquisa)
		{
            return await _genericRepository.GetListSearchClube(urlBase, id_cript, idClube, pesquisa);

		}

        public async Task<Response> LikeOffer(string urlBase, string id_cript, string id_tipo, string tipo)
        {
            return await _genericRepository.LikeOffer(urlBase, id_cript, id_tipo, tipo);
        }

		public async Task<Response> RemoverClube(string urlBase, string idcript, string idClube)
		{
            return await _genericRepository.RemoverClube(urlBase, idcript, idClube);
		}

		/// <summary>
		/// Like GetInfoClubes, returns the repository's DataClube for the club rather than a
		/// Response.
		/// </summary>
		public async Task<DataClube> ParticiparClube(string urlBase, string idcript, string idClube)
		{
            return await _genericRepository.ParticiparClube(urlBase, idcript, idClube);
		}
    }
}
