using System;
using System.IO.IsolatedStorage;
using System.Windows;
using Microsoft.Phone.Controls;

namespace BuscaMinas {
    /// <summary>
    /// Página que muestra el TOP 3 de jugadores por tiempos
    /// </summary>
    public partial class HighScore : PhoneApplicationPage {
        public HighScore() {
            InitializeComponent();

            // The three lines are filled at construction, so a page shows the scores stored when
            // it was created.
            this.setScores();
        }

        /// <summary>
        /// Botón de acción borrar datos
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplicationBarIconButton_Click(object sender, EventArgs e) {
            MessageBoxResult option = MessageBox.Show("La puntuaciones se borrarán si presiona aceptar.", "¿Quiere borrar las máximas puntuaciones?", MessageBoxButton.OKCancel);
            // Only OK clears the scores. The labels are then refreshed, and each missing slot
            // comes back as empty text.
            if (option.Equals(MessageBoxResult.OK)) {
                HighScoreUtils.reset();
                this.setScores();
            }
        }

        /// <summary>
        /// Mostrar las puntuaciones
        /// </summary>
        private void setScores() {
            First.Text = HighScoreUtils.getPosition(1);
            Second.Text = HighScoreUtils.getPosition(2);
            Third.Text = HighScoreUtils.getPosition(3);
        }
    }
}
