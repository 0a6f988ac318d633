/*
 * Keeps one VersaoDados row per combination of module and the three card-number parts, recording
 * the local data version and a pending newer version. getVersaoAtual reads the current version and
 * creates the row on first use. setVersaoAtual and setVersaoNova return false when no row exists,
 * so getVersaoAtual has to run first for each key. setVersaoNova marks the row as not up to date,
 * and setVersaoAtual stores the version together with the given flag.
 */
using System;
using SQLite;
using NorraVan.Model;

namespace NorraVan.Database
{
    public class VersaoDb
    {
        private static object locker = new object();

        SQLiteConnection database;

        public VersaoDb()
        {
            database = Conexao.getConexao();
            // cria a tabela se não existir
            database.CreateTable<VersaoDados>();
        }

        /// <summary>
        /// A new row starts with an empty version, Atualizada set to true and today's date, so the
        /// first lookup for a key returns "".
        /// </summary>
        public String getVersaoAtual(string modulo, string UnidDaldaren, string Contrato, string FamiliaContr)
        {
            VersaoDados vers = database.Table<VersaoDados>().Where(v => v.Modulo.Equals(modulo) && v.UnidDaldaren.Equals(UnidDaldaren) && v.Contrato.Equals(Contrato) && v.FamiliaContr.Equals(FamiliaContr)).FirstOrDefault();
            if (vers == null)
            {
                vers = new VersaoDados();
                vers.Modulo = modulo;
                vers.UnidDaldaren = UnidDaldaren;
                vers.Contrato = Contrato;
                vers.FamiliaContr = FamiliaContr;
                vers.VersaoAtual = "";
                vers.Atualizada = true;
                vers.UltAtualizacao = DateTime.Now.Date;

                database.Insert(vers);
            }
            // A row whose VersaoAtual column is NULL also reads as "", so callers never receive
            // null.
            if (vers.VersaoAtual == null)
            {
                return "";
            }
            return vers.VersaoAtual;
        }

        public Boolean setVersaoAtual(string modulo, string UnidDaldaren, string Contrato, string FamiliaContr, string versao, Boolean atualizada)
        {
            VersaoDados vers = database.Table<VersaoDados>().Where(v => v.Modulo.Equals(modulo) && v.UnidDaldaren.Equals(UnidDaldaren) && v.Contrato.Equals(Contrato) && v.FamiliaContr.Equals(FamiliaContr)).FirstOrDefault();
            if (vers == null)
            {
                // nao deve existir isto...
                return false;
            }
            else
            {
                vers.VersaoAtual = versao;
                vers.Atualizada = atualizada;

                database.Update(vers);
                return true;
            }
        }
        /// <summary>
        /// Only VersaoNova and the flag change here; VersaoAtual keeps its value until
        /// setVersaoAtual runs.
        /// </summary>
        public Boolean setVersaoNova(string modulo, string UnidDaldaren, string Contrato, string FamiliaContr, string versaoNova)
        {
            VersaoDados vers = database.Table<VersaoDados>().Where(v => v.Modulo.Equals(modulo) && v.UnidDaldaren.Equals(UnidDaldaren) && v.Contrato.Equals(Contrato) && v.FamiliaContr.Equals(FamiliaContr)).FirstOrDefault();
            if (vers == null)
            {
                // nao deve existir isto...
                return false;
            }
            else
            {
                vers.VersaoNova = versaoNova;
                vers.Atualizada = false;

                database.Update(vers);
                return true;
            }
        }
    }
}
