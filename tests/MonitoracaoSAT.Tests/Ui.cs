/*
 * Executar queues each test body onto one background STA thread and blocks until the body ends,
 * rethrowing any exception with its original stack. On that thread a 100 ms timer sweeps the open
 * forms and records each one so Executar can dispose what is left. Each queued body starts by
 * resetting the per-test state: Mensagens, Resposta and AoAbrir. Campo and Chamar reach private
 * fields and handlers by name by walking up the type hierarchy.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace MonitoracaoSAT.Tests
{
    // Roda o corpo de cada teste numa só thread de interface e fecha cada caixa de mensagem que abre,
    // guardando o texto dela; outras janelas modais vão para AoAbrir.
    public static class Ui
    {
        /// <summary>
        /// Has a single consumer thread, so bodies queued from any test thread never overlap.
        /// </summary>
        static readonly BlockingCollection<Action> fila = new BlockingCollection<Action>();
        public static readonly List<string> Mensagens = new List<string>();
        public static DialogResult Resposta = DialogResult.Yes;
        public static Action<Form> AoAbrir;
        /// <summary>
        /// tratadas keeps the same form from being handed to AoAbrir twice.
        /// </summary>
        static readonly HashSet<Form> vistas = new HashSet<Form>();
        static readonly HashSet<Form> tratadas = new HashSet<Form>();

        static Ui()
        {
            var t = new Thread(() =>
            {
                // The timer ticks only while the thread pumps messages, such as inside a modal
                // dialog or Esperar, not while it waits on the queue.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => FecharCaixas();
                timer.Start();
                foreach (var acao in fila.GetConsumingEnumerable())
                    acao();
            });
            // WinForms needs a single-threaded apartment, and a background thread does not keep
            // the test process alive.
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }

        static void FecharCaixas()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                vistas.Add(f);
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Mensagens.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    // Setting DialogResult closes the modal box with the configured answer.
                    f.DialogResult = Resposta;
                }
                else if (!(f is Me_01_00) && f.Visible && AoAbrir != null && tratadas.Add(f))
                    f.BeginInvoke(AoAbrir, f);
            }
        }

        public static void Executar(Action acao)
        {
            Exception erro = null;
            var feito = new ManualResetEventSlim();
            fila.Add(() =>
            {
                // Reset here so that captures and handlers from an earlier test do not carry over.
                Mensagens.Clear();
                Resposta = DialogResult.Yes;
                AoAbrir = null;
                try { acao(); }
                catch (Exception ex) { erro = ex; }
                finally
                {
                    // Janelas que o programa deixa abertas ou não descarta são descartadas aqui, na
                    // thread de interface, e não pelo finalizador
                    foreach (Form f in vistas.Concat(Application.OpenForms.Cast<Form>()).ToList())
                        f.Dispose();
                    vistas.Clear();
                    tratadas.Clear();
                    feito.Set();
                }
            });
            // The UI thread sets feito in finally, so the wait ends even when the body throws.
            feito.Wait();
            if (erro != null)
                ExceptionDispatchInfo.Capture(erro).Throw();
        }

        public static void Esperar(int ms)
        {
            // DoEvents runs between sleeps so queued messages and timers still fire during the
            // wait.
            var fim = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < fim)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static T Campo<T>(object alvo, string nome)
        {
            // Private fields of base classes are only found by asking each base type. An unknown
            // name ends in a NullReferenceException once the walk passes object.
            for (var tipo = alvo.GetType(); ; tipo = tipo.BaseType)
            {
                var campo = tipo.GetField(nome, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (campo != null)
                    return (T)campo.GetValue(alvo);
            }
        }

        public static object Chamar(object alvo, string metodo, params object[] args)
        {
            var tipo = alvo.GetType();
            while (!tipo.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Any(x => x.Name == metodo))
                tipo = tipo.BaseType;
            // Overloads are matched by parameter count only, not by types.
            var m = tipo.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(x => x.Name == metodo && x.GetParameters().Length == args.Length);
            try { return m.Invoke(alvo, args); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }
    }
}
