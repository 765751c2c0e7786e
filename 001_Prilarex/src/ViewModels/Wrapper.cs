/*
 * Holds lists of day offers and a slide position for binding, raising PropertyChanged when the
 * position changes. LoadData asks the offer service for the special offers and copies each one
 * into Items. produtosList stays null until LoadData sets it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prilarex.Helpers;
using static Prilarex.Models.OfertasDiaClass;
using Prilarex.Services.OfferDay;
using Xamarin.Forms;

namespace Prilarex.ViewModels
{
    public class Wrapper : INotifyPropertyChanged
    {
        private readonly IOfferDay offerDarService;

        public List<OfertasDiaClasses> produtosList;

        public List<OfertasDiaClasses> Items { get; set; } = new List<OfertasDiaClasses>();

        public event PropertyChangedEventHandler PropertyChanged;

        public List<OfertasDiaClasses> TodasOfertas = new List<OfertasDiaClasses>();
        public Wrapper()
        {
            // Each Wrapper builds its own OfferDayService; no other code here sets this field.
            offerDarService = new OfferDayService();
            
        }
        /// <summary>
        /// Being async void, callers cannot await it, so Items fills after the call returns.
        /// </summary>
        private async void LoadData()
        {
            var result = await offerDarService.GetAllListaDia(GlobalClasses.GlobalVariablesClass.urlPrilarex + "retorna_ofertas_especiais", Settings.IdCripCad);
            produtosList = result.Produtos;
            foreach (var oferta in produtosList)
            {
                // Offers are copied field by field, but Id and Validade get fixed values; a second
                // call appends duplicates.
                Items.Add(new OfertasDiaClasses
                {
                    Preco_normal = oferta.Preco_normal,
                    Data_inicio = oferta.Data_inicio,
                    Data_termino = oferta.Data_termino,
                    Id = "1",
                    Validade = "09/09/09",
                    Preco = oferta.Preco,
                    Count = oferta.Count,
                    Nome = oferta.Nome,
                    Foto = oferta.Foto,
                    Observacao = oferta.Observacao,

                });
            }
           
        }
        double _slidePosition;

        public double SlidePosition
        {
            get { return _slidePosition; }
            set
            {
                // Assigning the same position again raises no event.
                if (_slidePosition != value)
                {
                    _slidePosition = value;
                    OnPropertyChanged();
                }
            }
        }
        
        /// <summary>
        /// CallerMemberName supplies the calling property's name, here "SlidePosition".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // With no subscribers the event is null, so the method returns.
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
