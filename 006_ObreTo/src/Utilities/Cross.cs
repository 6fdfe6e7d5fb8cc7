using System.Windows;
using System.Windows.Shapes;
using System.Windows.Media;

namespace ObreTo.Utilities
{
    /// <summary>
    /// Red "X" marker drawn as two lines crossing at p, with a square hit area around it.
    /// </summary>
    public class Cross
    {

        /// <summary>
        /// Half-length of each arm on both axes, and half-side of the hit area. Each line spans 14
        /// units in X and in Y.
        /// </summary>
        private const double DIM = 7;
        private const double TICK = 3;

        /// <summary>
        /// Rappresenta il punto su cui computare le due linee
        /// </summary>
        public Point p;
        public Line l1;
        public Line l2;



        /// <summary>
        /// This constructor and the next do not call generateLines. Here l1 and l2 stay null.
        /// </summary>
        public Cross()
        {
        }

        public Cross(Point p, Line l1, Line l2)
        {
            this.p = p;
            this.l1 = l1;
            this.l2 = l2;
        }

        public Cross(Point p)
        {
            this.p = p;
            // Rounds to whole units, with midpoints away from zero. For example, 2.5 becomes 3 and
            // -2.5 becomes -3.
            this.p.X = System.Math.Round(this.p.X,0, System.MidpointRounding.AwayFromZero);
            this.p.Y = System.Math.Round(this.p.Y,0, System.MidpointRounding.AwayFromZero);
            generateLines();
        }

        private void generateLines()
        {
            /// <summary>
            /// Rappresenta la linea ascendente dell' X
            /// </summary>
            l1 = new Line
            {
                X1 = p.X - DIM,
                Y1 = p.Y - DIM,
                X2 = p.X + DIM,
                Y2 = p.Y + DIM,
                Stroke = Brushes.Red,
                StrokeThickness = TICK,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };

            /// <summary>
            /// Rappresenta la linea discendente dell' X
            /// </summary>
            l2 = new Line
            {
                X1 = p.X + DIM,
                Y1 = p.Y - DIM,
                X2 = p.X - DIM,
                Y2 = p.Y + DIM,
                Stroke = Brushes.Red,
                StrokeThickness = TICK,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };

        }

        /// <summary>
        /// Permette di verificare se il puntamento fa riferimento ad un intorno del punto corrente delle due linee di "croce"
        /// In pratica si prende un intorno del punto (p.X - DIM, p.X + DIM) (p.Y - DIM, p.Y + DIM) e si verifica che il parametro (passato come input)
        /// sia dentro uno dei campi
        /// </summary>
        /// <param name="pointer">E' il parametro che rappresenta il punto che verrà analizzato per capire se si trova in intorno del campo "p"</param>
        /// <returns></returns>
        public bool IsStrike(Point pointer)
        {
            // The comparisons are strict, so the area is open. For p = (10, 20), a hit needs 3 < X
            // < 17 and 13 < Y < 27. X = 17 misses.
            return (pointer.X < p.X + DIM && pointer.X > p.X - DIM && pointer.Y < p.Y + DIM && pointer.Y > p.Y - DIM);
        }


        
    }

}
