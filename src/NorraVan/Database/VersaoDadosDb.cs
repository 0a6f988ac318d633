/*
 * Tracks which data version is installed for each card's key under module "GMED". The key is built
 * from the unit, contract and family parts that Usuario extracts from the card number. The calls
 * follow a sequence: VerificarAtualizacao records an offered version as pending,
 * EfetivarAtualizacao promotes the pending version to current, and PossuiVersaoInstalada reports
 * whether a promoted version exists. VersaoAtual "0" marks a key with nothing installed. Each
 * method runs under a static lock private to this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
	public class VersaoDadosDb
	{
		static object locker = new object ();

		SQLiteConnection database;

		public VersaoDadosDb()
		{
			database = Conexao.getConexao();
			database.CreateTable<VersaoDados>();
		}

		public IEnumerable<VersaoDados> GetItems()
		{
			lock (locker) {
				return (from i in database.Table<VersaoDados>() select i).ToList();
			}
		}

		public VersaoDados GetItem(int id)
		{
			lock (locker) {
				return database.Table<VersaoDados>().FirstOrDefault(x => x.ID == id);
			}
		}

        /// <summary>
        /// Returns false when the stored current version already equals versao, meaning nothing
        /// needs loading. Otherwise it stages versao as VersaoNova with Atualizada false and
        /// returns true. A key seen for the first time gets a new row with VersaoAtual "0".
        /// Example: current "5" and offered "6" gives true, leaving 5 as current and 6 pending.
        /// </summary>
        public Boolean VerificarAtualizacao(String numCartao, String versao)
        {
            lock (locker)
            {
                String unidDaldaren = Usuario.getUnidDaldaren(numCartao);
                String contrato = Usuario.getContrato(numCartao);
                String familiaContr = Usuario.getFamiliaContr(numCartao);

                String[] body = { "GMED", unidDaldaren, contrato, familiaContr };
                VersaoDados item = new VersaoDados();

                List<VersaoDados> listaVersao = database.Query<VersaoDados>("select * from VersaoDados where Modulo = ? and UnidDaldaren = ? and Contrato = ? and FamiliaContr = ?", body);
                Boolean recuperou = false;
                if (listaVersao != null && listaVersao.Count > 0)
                {
                    recuperou = true;
                    item = listaVersao.ElementAt(0);
                    if (item.VersaoAtual.Equals(versao)) return false;
                    
                    item.VersaoNova = versao;
                    item.Atualizada = false;
                    item.UltAtualizacao = DateTime.Now;
                }

                if (!recuperou)
                {
                    item.Modulo = "GMED";
                    item.UnidDaldaren = unidDaldaren;
                    item.Contrato = contrato;
                    item.FamiliaContr = familiaContr;
                    item.VersaoAtual = "0";
                    item.VersaoNova = versao;
                    item.Atualizada = false;
                    item.UltAtualizacao = DateTime.Now;
                }
                SaveItem(item);
                return true;
            }

        }

        /// <summary>
        /// Reads every "GMED" row, not only this key's, because all other keys have VersaoAtual
        /// reset to "0". As a result, only one key counts as installed at a time. Returns false
        /// when no row exists for this key, but the other rows are still reset.
        /// </summary>
        public Boolean EfetivarAtualizacao(String numCartao)
        {
            lock (locker)
            {
                String unidDaldaren = Usuario.getUnidDaldaren(numCartao);
                String contrato = Usuario.getContrato(numCartao);
                String familiaContr = Usuario.getFamiliaContr(numCartao);

                String[] body = { "GMED" };
                VersaoDados item = new VersaoDados();

                List<VersaoDados> listaVersao = database.Query<VersaoDados>("select * from VersaoDados where Modulo = ?", body);
                Boolean recuperou = false;
                if (listaVersao != null && listaVersao.Count > 0)
                {
                    for ( int i = 0; i < listaVersao.Count; i++)
                    {
                        item = listaVersao.ElementAt(i);
                        if (item.UnidDaldaren.Equals(unidDaldaren) && item.Contrato.Equals(contrato) && item.FamiliaContr.Equals(familiaContr))
                        {
                            recuperou = true;
                            item.VersaoAtual = item.VersaoNova;
                            item.Atualizada = true;
                        } else {
                            // Atualizada is left unchanged, but VersaoAtual "0" alone makes
                            // PossuiVersaoInstalada false for that key. A later
                            // VerificarAtualizacao for that key will then compare the offered
                            // version against "0".
                            item.VersaoAtual = "0";
                        }
                        SaveItem(item);
                    }
                }
                return recuperou;
            }
        }

        public Boolean PossuiVersaoInstalada(String numCartao)
        {
            lock (locker)
            {
                String unidDaldaren = Usuario.getUnidDaldaren(numCartao);
                String contrato = Usuario.getContrato(numCartao);
                String familiaContr = Usuario.getFamiliaContr(numCartao);

                String[] body = { "GMED", unidDaldaren, contrato, familiaContr };
                VersaoDados item = new VersaoDados();

                List<VersaoDados> listaVersao = database.Query<VersaoDados>("select * from VersaoDados where Modulo = ? and UnidDaldaren = ? and Contrato = ? and FamiliaContr = ?", body);
                if (listaVersao != null && listaVersao.Count > 0)
                {
                    item = listaVersao.ElementAt(0);
                    // Both conditions are needed. After VerificarAtualizacao a row has Atualizada
                    // false, and after another key is promoted its VersaoAtual is "0". The method
                    // also returns false when no row exists.
                    if (!item.VersaoAtual.Equals("0") && item.Atualizada) return true;
                }
                return false;
            }
        }

                public int SaveItem (VersaoDados item)
		{
			lock (locker) {
				// Updates a row that has an ID and returns that ID. A new row returns Insert's row
				// count instead.
				if (item.ID != 0) {
					database.Update (item);
					return item.ID;
				} else {
					return database.Insert (item);
				}
			}
		}

		public int DeleteItem(int id)
		{
			lock (locker) {
				return database.Delete<VersaoDados>(id);
			}
		}
	}
}
